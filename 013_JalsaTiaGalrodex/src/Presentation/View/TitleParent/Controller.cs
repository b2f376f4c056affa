/*
 * Parent scene screen: on start it logs the view and activates events. It then arranges for the
 * scene to unload when the hide timeline stops, and finally plays the show timeline.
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
using UnityModule;

namespace Presentation.View.TitleParent {
    /// <summary>
    /// 保護者ビューのView
    /// コントローラーより各ボタンや、説明文を制御する
    /// </summary>
    public class Controller : Controller<Controller, TitleParentPresenter, TitleParentPresenter.Factory> {
        protected override void OnStart() {
            base.OnStart();
            FirebaseAnalytics.Instance.LogEventShow("title_parent");
            EventActivator.Instance.Activate();
            // This subscription is made before the show timeline plays, so a later stop of the
            // TitleParent.Hide timeline reaches UnloadScene.
            this.GetPresenter().GetPlayableDirector(TimelineName.TitleParent.Hide)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => this.GetPresenter().UnloadScene())
                .AddTo(this);
            this.GetPresenter().GetPlayableDirector(TimelineName.TitleParent.Show).Play();
        }
    }

    /// <summary>
    /// ViewがPresenterにアクセスするのをサポートする
    /// </summary>
    public static class ViewExtension {
        /// <summary>
        /// Ignores its argument and returns the presenter of the single parent scene Controller.
        /// </summary>
        public static TitleParentPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view) {
            return Controller.Instance.Presenter;
        }
    }
}
