/*
 * Splash router scene controller: on start it asks the presenter to load the first scene. When the
 * presenter reports a closed error dialog, it loads the main scene.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using JalsaTia.Common.Download.Presentation.Presenter;
using JalsaTia.Top.Presentation.Presenter;

namespace JalsaTia.Top.Presentation.View.SplashRouter
{
    /// <summary>View層へ通知を行うコントローラー</summary>
    public class Controller : Controller<Controller, SplashRouterPresenter, SplashRouterPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            // This subscription is set up before LoadFirstScene, so a dialog closed during that
            // call still leads to LoadMainScene. AddTo(this) ends the subscription along with this
            // controller.
            this.GetPresenter()
                .OnCloseErrorDialogAsObservable()
                .Subscribe(_ => this.GetPresenter().LoadMainScene())
                .AddTo(this);

            this.GetPresenter().LoadFirstScene();
        }
    }

    public static class ViewExtension
    {
        public static SplashRouterPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.GetPresenter<SplashRouterPresenter>();
        }
    }
}
