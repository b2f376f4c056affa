/*
 * Drives the title scene: on start it logs a show event, deactivates EventActivator, starts Bgm1,
 * and reactivates EventActivator once the Show timeline stops or the parent scene finishes
 * unloading. It then registers and loads the title advertisement. The ViewExtension lets every
 * view in this namespace reach the one TitlePresenter through Controller.Instance.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.Presenter;
using UniRx;
using UnityModule;
using TimelineName = JalsaTia.Obdara.Application.Enumerate.TimelineName;

namespace JalsaTia.Obdara.Presentation.View.Title
{
    /// <summary>
    /// The view argument is ignored; the result depends only on Controller.Instance.
    /// </summary>
    public static class ViewExtension { public static TitlePresenter GetPresenter(this IView view) => Controller.Instance.Presenter; }
}

namespace JalsaTia.Obdara.Presentation.View.Title
{
    public class Controller : Controller<Controller, TitlePresenter, TitlePresenter.Factory>
    {
        #region unity
        protected override void OnStart()
        {
            base.OnStart();

            // Firebase Analytics
            FirebaseAnalytics.Instance.LogEventShow("title");

            // EventActivatorを停止
            EventActivator.Instance.Deactivate();

            // BGM再生
            this.GetPresenter().PlayMusic(MusicName.Bgm1);

            // Showが終了したらButtonを有効化する
            this.GetPresenter().GetPlayableDirector(TimelineName.Title.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => EventActivator.Instance.Activate())
                .AddTo(this);

            // UnLoadが終了したらButtonを有効化する
            this.GetPresenter()
                .OnUnloadTitleParentSceneAsObservable()
                .Subscribe(_ => EventActivator.Instance.Activate())
                .AddTo(this);

            LoadAdvertise();
        }
        #endregion

        #region private method
        /// <summary>
        /// Registration comes first because LoadAdvertise takes no place code of its own.
        /// </summary>
        private void LoadAdvertise()
        {
            // The callback argument is an empty action, so no extra work runs when it is invoked.
            this.GetPresenter().RegisterAdvertiseAction(Constants.ADVERTISEMENT_PLACE_CODE_TITLE,
                                                        () => { },
                                                        FirebaseAnalytics.Instance.GetPavilionName(),
                                                        "title");
            this.GetPresenter().LoadAdvertise();
        }
        #endregion
    }
}
