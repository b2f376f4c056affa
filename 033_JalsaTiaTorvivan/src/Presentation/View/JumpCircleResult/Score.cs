/*
 * Renders the presenter's score once at start, using the inherited Render.
 */
using UnityEngine.UI;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Data.RequestResponse;

namespace JalsaTia.Torvivan.Presentation.View.JumpCircleResult
{
    public class Score : ScoreRenderer
    {
        private void Start()
        {
            Render(this.GetPresenter().GetScore());
        }
    }
}
