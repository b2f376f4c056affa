/*
 * Scene controller for the card screen. On awake it turns off multi-touch. On start it logs a show
 * event, starts the presenter's scene and turns on event buttons. It then turns the presenter's
 * back-button flag off while the card detail scene loads and on again when it unloads.
 * ViewExtension lets any IView reach this controller's CardPresenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Life.Presentation.Presenter;
using UnityEngine;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UnityModule;
using UniRx;

namespace JalsaTia.Life.Presentation.View.Card
{	
	/// <summary>
	/// カード受け取り画面のView
	/// </summary>
	public class Controller : Controller<Controller, CardPresenter, CardPresenter.Factory>
	{
        protected override void OnAwake()
		{
			base.OnAwake();

			// マルチタップを無効化
			Input.multiTouchEnabled = false;
		}

		protected override void OnStart()
		{
			base.OnStart();

			// Logged before StartScene, using the presenter's scene name.
			FirebaseAnalytics<JalsaTia.Life.Application.FirebaseAnalytics>.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);

			this.GetPresenter().StartScene();

			// イベントボタンを有効化
			Singleton<EventActivator>.Instance.Activate();

			StartObservingLoadCardDetailScene();
		}

		/// カード詳細シーンのロード開始/終了に伴う通知を監視
		private void StartObservingLoadCardDetailScene()
		{
			// The subscription is disposed together with this controller through AddTo.
			this.GetPresenter().OnLoadCardDetailSceneAsObservable()
				.Subscribe(_ =>
				{
					// 戻るボタンを無効化
					this.GetPresenter().ButtonBackEnabled = false;
				})
				.AddTo(this);

			// Restores the back button that the load handler above turned off.
			this.GetPresenter().OnUnloadCardDetailSceneAsObservable()
				.Subscribe(_ =>
				{
					// 戻るボタンを有効化
					this.GetPresenter().ButtonBackEnabled = true;
				})
				.AddTo(this);
		}
	}

	/// extensionsメソッド群
	public static class ViewExtension
	{
    public static CardPresenter GetPresenter(this IView view)
    {
      // Ignores the view argument and always returns the presenter of Controller.Instance, so it
      // only works while a card Controller exists.
      return Controller.Instance.Presenter;
    }
  }
}
