/*
 * Starts the finish scene by loading the finish advertisement scene. It then sends the player back
 * to the reception scene or on to the title scene, depending on which button is pressed. Both
 * exits go through TransitionUseCase. The nested Factory assigns the timeline, transition, routing
 * and advertisement use cases before the instance's own Initialize runs.
 */
using UnityEngine;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using UniRx;
using UnityEngine.Playables;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.SolraRio.Domain.Model;
using JalsaTia.SolraRio.Domain.Enumerates;
using UniRx.Triggers;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using static JalsaTia.SolraRio.Domain.Enumerates.TimelineName;
using FinishEntity = JalsaTia.SolraRio.Data.Entity.TimelineEntity.Finish;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolraRio.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;

namespace JalsaTia.SolraRio.Presentation.Presenter {
	/// <summary>
	/// FinishのPresenterです。
	/// </summary>
	public class FinishPresenter: IFinishAdvertiseLoadablePresenter,
								   IParentalGateControllablePresenter,
								   ITimelinePresenter<Finish, FinishEntity> {

		public ITimelineUseCase<Finish, FinishEntity> TimelineUseCase { get; private set; }

		private TransitionUseCase TransitionUseCase { get; set; }

		/// <summary>
		/// Public and typed by interface, unlike the private TransitionUseCase.
		/// </summary>
		public IRoutingUseCase RoutingUseCase { get; private set; }

		public string AnalyticsSceneName {
			get {
				return "finish";
			}
		}

		public IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }

		/// <summary>
		/// シーンスタートしたら呼ばれるメソッドです。
		/// </summary>
		public void StartScene() {
			// LoadFinishAdvertiseScene is not declared in this class, so it is reached through the
			// interfaces this presenter implements.
			this.LoadFinishAdvertiseScene();
		}
		/// <summary>
		/// 「もういちど」のボタンが押されたときに呼ばれるメソッドです。
		/// </summary>
		public void OnClickButtonReply() {
			// Replay returns to the reception scene, restarting the flow rather than going back to
			// the title.
			TransitionUseCase.Transition(SceneName.Recept.GetFullQualifiedSceneName());
		}
		/// <summary>
		/// 「おしまい」のボタンが押されたときに呼ばれるメソッドです。
		/// </summary>
		public void OnClickButtonFinish() {
			TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
		}
		#region ここから、初期化に関わるメソッド
		private void Initialize() { }
		public class Factory : DefaultPresenterFactory<FinishPresenter> {
		protected override void Initialize(FinishPresenter instance) {
			// base.Initialize runs before the use cases are assigned, and instance.Initialize runs
			// only after all four are set.
			base.Initialize(instance);
			instance.TimelineUseCase = new TimelineUseCase<Finish, FinishEntity>.Factory().Create();
			instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
			instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
			instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
			instance.Initialize();
		}}
		#endregion
	}
}
