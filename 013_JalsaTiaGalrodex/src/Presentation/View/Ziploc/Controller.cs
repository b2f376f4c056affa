/*
 * Drives the ziploc scene's lifecycle. On start it logs the screen, deactivates the shared event
 * activator, lowers 2D gravity and opens the tutorial. When the tutorial unloads it plays the Show
 * timeline, and when the start sequence ends it starts the game.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Galrodex.Utility;
using UniRx;
using UnityModule;
using UnityEngine;

namespace JalsaTia.Galrodex.Presentation.View.Ziploc
{
    /// <summary>
    /// タイムラインのViewのControllerクラス
    /// </summary>
    public class Controller : Controller<Controller, ZiplocPresenter, ZiplocPresenter.Factory>
    {
        protected override void OnStart()
    　　 {
            base.OnStart();

            FirebaseAnalytics.Instance.LogEventShow("ziploc");
            Singleton<EventActivator>.Instance.Deactivate();

            // Physics2D.gravity is global, so OnDestroy puts back -9.81.
            Physics2D.gravity = new Vector2(0, -8f);

            this.GetPresenter().OnUnloadTutorialAsObservable()
            .Subscribe(_ =>
            {
                this.GetPresenter().GetPlayableDirector(TimelineName.Ziploc.Show).Play();
            }).AddTo(this);

            this.GetPresenter().OnEndStartAsObservable()
            .Subscribe(_ =>
            {
                this.GetPresenter().StartGame();
            }).AddTo(this);

            // Opened last so that both subscriptions above are in place before the tutorial can
            // unload.
            this.GetPresenter().OpenTutorial();
        }

        protected override void OnDestroy()
        {
            this.GetPresenter().ClearZiplocItemModelList();
            Physics2D.gravity = new Vector2(0, -9.81f);
            base.OnDestroy();
        }
    }
}
