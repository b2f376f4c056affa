/*
 * Shows the presenter's stored high score through the Counter base, or deactivates the whole game
 * object when that score is 0.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Galrodex.Presentation.Presenter;
using JalsaTia.Galrodex.Presentation.View.Common;

namespace JalsaTia.Galrodex.Presentation.View.Ziploc
{
    /// <summary>
    /// ハイスコア
    /// </summary>
    public class HighScore : Counter
    {
        protected override void Start()
        {
            base.Start();

            var highScore = this.GetPresenter().GetHighScore();
            // A score of zero is taken to mean there is no high score yet.
            if (highScore != 0)
            {
                ShowCount(highScore);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }
}
