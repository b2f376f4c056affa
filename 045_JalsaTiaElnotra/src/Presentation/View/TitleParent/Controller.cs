/*
 * Controller for the title parent scene: it turns off multi-touch on wake, then on start logs a
 * show event, activates the shared event activator and waits for the Hide timeline to stop before
 * asking the presenter to unload the scene.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using CAFU.Timeline.Presentation.Presenter;
using UnityModule;

namespace JalsaTia.Elnotra.Presentation.View.TitleParent
{
	/// <summary>
	/// タイトルペアレントシーンのView
	/// </summary>
	public class Controller : Controller<Controller, TitleParentPresenter, TitleParentPresenter.Factory>
	{
		protected override void OnAwake()
		{
			// The multi-touch setting is global in Input, so it stays off after this scene is gone
			// unless other code turns it back on.
			base.OnAwake();

			// マルチタッチさせない
			UnityEngine.Input.multiTouchEnabled = false;
		}

		protected override void OnStart()
		{
			base.OnStart();
			JalsaTia.Elnotra.Utility.FirebaseAnalytics.Instance.LogEventShow("title_parent");
			// アクティベートを実施する
			Singleton<EventActivator>.Instance.Activate();

			// hideのタイムライン再生が終わったらUnloadする
			this.GetPresenter().GetPlayableDirector<TimelineName.TitleParent, TimelineEntity.TitleParent>(TimelineName.TitleParent.Hide)
				.OnBehaviourStopAsObservable()
				.Subscribe(_ =>
				{
					// The buttons play Hide, and unloading only when it stops keeps the scene
					// until the animation ends.
					this.GetPresenter().UnloadTitleParentScene();
				})
				.AddTo(this.gameObject);
		}
	}
}
