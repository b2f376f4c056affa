/*
 * Keeps its TextMeshProUGUI text equal to the latest score the game presenter emits, converted
 * with ToString. Nothing is written before the first emission, so the text set in the scene shows
 * until then. Updates stop when this object is destroyed.
 */
namespace JalsaTia.Torralia.Presentation.View.Game
{
    using CAFU.Core.Presentation.View;
    using JalsaTia.Torralia.Presentation.Presenter;
    using TMPro;
    using UniRx;
    using UnityEngine;
    using UnityEngine.EventSystems;

    [RequireComponent(typeof(TextMeshProUGUI))]
    public class Score : UIBehaviour, IView
    {
        protected override void Start()
        {
            base.Start();
            StartObservingOnScoreChange();
        }

        void StartObservingOnScoreChange()
        {
            this.GetPresenter().OnScoreChangeAsObservable()
                .Select(score => score.ToString())
                .Subscribe(score =>
                {
                    GetComponent<TextMeshProUGUI>().text = score;
                })
                .AddTo(this);
        }
    }
}
