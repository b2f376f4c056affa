/*
 * Main menu screen: on start it logs the menu view, keeps events deactivated until the menu show
 * timeline stops, and plays the main music. ViewExtention lets views in this namespace reach the
 * menu presenter.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Presentation.Presenter;
using JalsaTia.Galrodex.Utility;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Galrodex.Presentation.View.Menu {
    /// <summary>
    /// メインメニューのヨメン
    /// </summary>
    public class Controller : Controller<Controller, MenuPresenter, MenuPresenter.Factory> {
        protected override void OnStart() {
            base.OnStart();
            FirebaseAnalytics.Instance.LogEventShow("menu");
            // Events stay deactivated until the Menu.Show timeline's behaviour stops, when the
            // subscription below activates them again.
            EventActivator.Instance.Deactivate();
            this.GetPresenter().GetPlayableDirector(TimelineName.Menu.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => EventActivator.Instance.Activate())
                .AddTo(this);
            this.GetPresenter().PlayMusic(global::JalsaTia.Galrodex.Domain.Enumerates.MusicName.Main);
        }
    }

    /// <summary>
    /// ViewがPresenterにアクセスするのをサポートする
    /// </summary>
    public static class ViewExtention {
        /// <summary>
        /// The view argument is ignored, so every caller gets the presenter of the single menu
        /// Controller instance.
        /// </summary>
        public static MenuPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view) {
            return Controller.Instance.Presenter;
        }
    }
}
