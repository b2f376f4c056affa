/*
 * Entry point for the stamp scene. After turning off multi-touch and activating the
 * EventActivator, it loads StampPresenter. It then makes FinishStamp run when the playable
 * director chosen by stamp count stops, and only after that starts the presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.View.Stamp
{
    public class Controller : Controller<Controller, StampPresenter, StampPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            Input.multiTouchEnabled = false;

            Singleton<EventActivator>.Instance.Activate();

            var presenter = this.GetPresenter<StampPresenter>();
            presenter.Load();

            // The stop subscription is made before presenter.Start, so it is already in place when
            // starting plays that director.
            presenter.GetPlayableDirectorByStampCount()
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => { presenter.FinishStamp(); })
                .AddTo(this);

            presenter.Start();
        }
    }
}
