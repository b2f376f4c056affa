/*
 * Sets up the intestine game scene. It loads the presenter and keeps input events off until the
 * stopwatch starts. It finishes the scene once points reach 8, then starts the scene and loops the
 * in-body music.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Point.Presentation.Presenter;
using CAFU.Stopwatch.Presentation.View;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.View.Intestine
{
    public class Controller : Controller<Controller, IntestinePresenter, IntestinePresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            // Only one touch is tracked, so a second finger cannot drag or tap alongside the
            // first.
            Input.multiTouchEnabled = false;

            // Turned off before any subscription exists, so nothing responds to input until the
            // stopwatch start event turns it back on.
            EventActivator.Instance.Deactivate();
            var presenter = this.GetPresenter<IntestinePresenter>();
            presenter.Load();
            this.GetPresenter<IStopwatchPresenter>().GetStartedAsObservable()
                .Subscribe(_ =>
                    {
                        EventActivator.Instance.Activate();
                    })
                .AddTo(this);

            this.GetPresenter<IPointPresenter>().GetPointAsObservable()
                .Where(it => it >= 8)
                .Subscribe(_ =>
                    {
                        this.GetPresenter<IntestinePresenter>().FinishScene();
                    })
                .AddTo(this);

            // Called after the start and point subscriptions are attached, so their handlers are
            // in place before the scene begins.
            presenter.StartScene();
            
            this.GetPresenter<IMusicPresenter<MusicName>>()
                .PlayMusic(MusicName.InsideBody, true, true);
        }
    }
}
