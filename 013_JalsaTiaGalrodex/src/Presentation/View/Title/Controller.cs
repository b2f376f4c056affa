/*
 * Title screen: on start it logs the view, turns off multi-touch for the whole app, activates
 * events and plays the main music. It also activates events again whenever the parent scene
 * unloads, then sets up the title advertisement. ViewExtention gives views in this namespace the
 * title presenter.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Presentation.Presenter;
using JalsaTia.Galrodex.Utility;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using System;
using UniRx;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Galrodex.Presentation.View.Title {
    /// <summary>
    /// タイトルのヨメン
    /// </summary>
    public class Controller : Controller<Controller, TitlePresenter, TitlePresenter.TitlePresenterFactory> {
        protected override void OnStart() {
            base.OnStart();
            FirebaseAnalytics.Instance.LogEventShow("title");
            // マルチタッチの無効化
            Input.multiTouchEnabled = false;
            EventActivator.Instance.Activate();
            this.GetPresenter().PlayMusic(global::JalsaTia.Galrodex.Domain.Enumerates.MusicName.Main);
            // Every unload of the parent scene activates events again, not only the first.
            this.GetPresenter().OnUnloadTitleParentSceneAsObservable()
                .Subscribe(_ => EventActivator.Instance.Activate())
                .AddTo(this);
            this.LoadAdvertise();
        }

        private void LoadAdvertise() {
            // The action for the title placement is registered before LoadAdvertise runs. It
            // passes an empty callback, the pavilion name and "title".
            this.GetPresenter().RegisterAdvertiseAction(Constants.AdvertisementPlaceCodeTitle, () => { }
                , FirebaseAnalytics.Instance.GetPavilionName(), "title");
            this.GetPresenter().LoadAdvertise();
        }
    }

    /// <summary>
    /// ViewがPresenterにアクセスするのをサポートする
    /// </summary>
    public static class ViewExtention {
        public static TitlePresenter GetPresenter(this CAFU.Core.Presentation.View.IView view) {
            return Controller.Instance.Presenter;
        }
    }
}
