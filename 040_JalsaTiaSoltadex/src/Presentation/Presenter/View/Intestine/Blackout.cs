/*
 * Drives one Animator from two presenter streams: the "Show" trigger is set when the stopwatch
 * reports it has started, and the "Hide" trigger is set for each point value of 8 or more. Both
 * subscriptions end with this component.
 */
using CAFU.Core.Presentation.View;
using CAFU.Point.Presentation.Presenter;
using CAFU.Stopwatch.Presentation.View;
using UniRx;
using UnityEngine;

namespace JalsaTia.Soltadex.Presentation.Presenter.View.Intestine
{
    public class Blackout : MonoBehaviour, IView
    {
        [SerializeField]
        private Animator _anim;

        void Start()
        {
            this.GetPresenter<IStopwatchPresenter>().GetStartedAsObservable()
                .Subscribe(_ =>
                    {
                        _anim.SetTrigger("Show");
                    })
                .AddTo(this);

            this.GetPresenter<IPointPresenter>().GetPointAsObservable()
                .Where(it =>
                    {
                        // Eight points is the same threshold at which the scene controller
                        // finishes the scene.
                        return it >= 8;
                    })
                .Subscribe(_ =>
                    {
                        _anim.SetTrigger("Hide");
                    })
                .AddTo(this);
        }
    }
}
