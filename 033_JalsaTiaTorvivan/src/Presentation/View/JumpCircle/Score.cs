/*
 * Shows the current score with the inherited digit-sprite renderer, redrawing whenever the
 * presenter reports a score change.
 */
using UnityEngine;
using UniRx;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Torvivan.Presentation.View.JumpCircle
{
    public class Score : ScoreRenderer
    {
        void Start()
        {
            this.GetPresenter()
                .OnChangeScoreAsObservable()
                .Subscribe(Render)
                .AddTo(this);
        }
    }
}
