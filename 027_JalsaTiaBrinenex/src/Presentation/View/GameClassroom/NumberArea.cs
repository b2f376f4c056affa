/*
 * Shows the score as two digit sprites and updates both images whenever the presenter reports a
 * new score.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Brinenex.Presentation.View.GameClassroom
{
    /// <summary>
    /// GameClassroom 数字エリア
    /// </summary>
    public class NumberArea : UIBehaviour, IView
    {
        [SerializeField]
        GameObject number1 = default;
        [SerializeField]
        GameObject number10 = default;

        GameObject Number1 => number1;
        GameObject Number10 => number10;

        protected override void Start()
        {
            this.GetPresenter()
                .OnChangeScoreAsObservable()
                .Subscribe(x => SetNumber(x))
                .AddTo(this);
        }

        void SetNumber(int score)
        {
            // Example: score 37 gives ones digit 37 % 10 = 7 and tens digit 37 / 10 = 3 by integer
            // division. Score 5 gives 5 and 0.
            Number1.GetComponent<Image>().sprite = this.GetPresenter()
                .GetDigit(score % 10).Value;
            
            Number10.GetComponent<Image>().sprite = this.GetPresenter()
                .GetDigit(score / 10).Value;
        }
    }
}
