/*
 * Backs the trophy scene that the reward seal scene loads on top of itself: it plays the trophy
 * timeline and, once that timeline stops, loads the finish advertise scene. It also gives the play
 * count and the same replay, end and banner handling as the seal scene. Timeline access goes
 * through the timeline presenter interface keyed by RewardSeal_Trophy.Show, so a director for that
 * key must be available before PlayMovie is called. The Factory fills every use case before use.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.Enumerates;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using static JalsaTia.Brinenex.Data.Entity.TimelineEntity;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Domain.UseCase;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Brinenex.Presentation.Presenter
{
	// RewardSeal_Trophy の Presenter
	// 勲章演出
	public class RewardTrophyPresenter
		: IMusicPresenter<MusicName>
		, ITimelinePresenter<TimelineName.RewardSeal_Trophy, RewardTrophy>
		, IFinishAdvertiseLoadablePresenter
		, IParentalGateControllablePresenter
		, IPresenter
	{
		// ================================================
		// プロパティ
		// ================================================

		// シーン遷移の UseCase
		public TransitionUseCase TransitionUseCase { get; set; }

		// BGM制御の UseCase
		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

		// タイムライン再生の UseCase
		public ITimelineUseCase<TimelineName.RewardSeal_Trophy, RewardTrophy> TimelineUseCase { get; set; }

		// シーン遷移の UseCase
		public IRoutingUseCase RoutingUseCase { get; set; }

		// おわり広告表示の UseCase
		public IFinishAdvertiseUseCase AdvertiseUseCase { get; set; }

		// プレイ回数の UseCase
		private PlayCountUseCase PlayCountUseCase { get; set; }


		/// <summary>
		/// タイムラインを再生する
		/// </summary>
		public void PlayMovie()
		{
			// Both lookups use the same Show key, so the director started here is the one watched
			// for its stop event.
			this.GetPlayableDirector(TimelineName.RewardSeal_Trophy.Show).Play();

			// Timeline の再生終了を待って、広告シーン呼び出し処理を行う
			this.GetPlayableDirector(TimelineName.RewardSeal_Trophy.Show)
				.OnBehaviourStopAsObservable()
				.Subscribe(_ => this.LoadFinishAdvertiseScene());
		}

		/// <summary>
		/// プレイ回数を取得する
		/// </summary>
		/// <returns>プレイ回数</returns>
		public int GetPlayCount()
		{
			// The reactive value is read once, so the number shown does not follow later changes
			// unless this is called again.
			return this.PlayCountUseCase.GetPlayCountModel().PlayCount.Value;
		}

		public void OnClickButtonBanner()
		{
			// Banner handling goes through the advertise presenter interface, the same way as in
			// the seal scene.
			this.OnClickBanner();
		}

		/// <summary>
		/// もういっかいボタンが押された場合に呼ばれる
		/// </summary>
		public void OnClickButtonReplay()
		{
			// Replay sends the player back to the menu through the transition use case.
			this.TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
		}

		/// <summary>
		/// とじるボタンが押された場合に呼ばれる
		/// </summary>
		public void OnClickButtonEnd()
		{
			// End sends the player to the title scene.
			this.TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
		}

		/// <summary>
		/// プレゼンタのファクトリー
		/// </summary>
		public class Factory : DefaultPresenterFactory<RewardTrophyPresenter>
		{
			protected override void Initialize(RewardTrophyPresenter instance)
			{
				// After base initialization, the music, timeline, routing, advertise, transition
				// and play count use cases are each created here.
				base.Initialize(instance);

				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
				// The generic arguments must match the ITimelinePresenter declaration on this
				// class, so that PlayMovie's director lookup resolves.
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.RewardSeal_Trophy, Brinenex.Data.Entity.TimelineEntity.RewardTrophy>.Factory().Create();
				instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
				instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
				instance.PlayCountUseCase = new PlayCountUseCase.Factory().Create();
			}
		}
	}
}
