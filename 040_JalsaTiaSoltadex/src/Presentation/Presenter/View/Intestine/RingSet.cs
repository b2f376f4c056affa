/*
 * Shows and hides one Animator around the play session. The stopwatch start plays the "Show"
 * state, and any point value of 8 or more plays "Hide".
 */
using CAFU.Core.Presentation.View;
using CAFU.Point.Presentation.Presenter;
using CAFU.Stopwatch.Presentation.View;
using UniRx;
using UnityEngine;

namespace JalsaTia.Soltadex.Presentation.Presenter.View.Intestine
{
    public class RingSet : MonoBehaviour, IView
    {
        [SerializeField]
        private Animator _anim;

        void Start()
        {
            this.GetPresenter<IStopwatchPresenter>().GetStartedAsObservable()
                .Subscribe(_ =>
                    {
                        // Play switches straight to the named state instead of waiting on a
                        // trigger transition.
                        _anim.Play("Show");
                    })
                .AddTo(this);

            this.GetPresenter<IPointPresenter>().GetPointAsObservable()
                .Where(it =>
                    {
                        return it >= 8;
                    })
                .Subscribe(_ =>
                    {
                        _anim.Play("Hide");
                    })
                .AddTo(this);
        }
    }
}
