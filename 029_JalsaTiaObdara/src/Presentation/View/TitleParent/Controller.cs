/*
 * Runs the parent page scene: on start it logs a show event, activates EventActivator, arranges
 * for the scene to unload when the Hide timeline stops, and then plays Show.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.Presenter;
using UniRx;
using UnityModule;
using TimelineName = JalsaTia.Obdara.Application.Enumerate.TimelineName;

namespace JalsaTia.Obdara.Presentation.View.TitleParent
{
    /// <summary>
    /// Returns the TitleParentPresenter owned by this scene's Controller singleton, whatever view
    /// it is called on.
    /// </summary>
    public static class ViewExtension { public static TitleParentPresenter GetPresenter(this IView view) => Controller.Instance.Presenter; }
}

namespace JalsaTia.Obdara.Presentation.View.TitleParent
{
    public class Controller : Controller<Controller, TitleParentPresenter, TitleParentPresenter.Factory>
    {
        #region unity
        /// <summary>
        /// Activate here pairs with the Title Controller, which activates input again once this
        /// scene's unload finishes.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            // Firebase Analytics
            FirebaseAnalytics.Instance.LogEventShow("title_parent");

            // EventActivatorを有効化
            EventActivator.Instance.Activate();
            
            // Hideが終了したらシーンを破棄する
            this.GetPresenter().GetPlayableDirector(TimelineName.TitleParent.Hide)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => this.GetPresenter().UnLoadScene())
                .AddTo(this);

            // ShowのTimelineを再生する
            this.GetPresenter().GetPlayableDirector(TimelineName.TitleParent.Show).Play();
        }
        #endregion
    }
}
