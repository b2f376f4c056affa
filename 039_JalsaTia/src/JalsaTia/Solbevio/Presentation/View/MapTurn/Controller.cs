/*
 * Shows the turn-change animation on the map. On start it logs a show event, subscribes to the
 * presenter's start and then loads and starts the presenter. Once started, it picks the timeline
 * for the current player's order and plays it. When that timeline stops, it unloads its own scene.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Presentation.View;
using JalsaTia.Solbevio.Application.Enumerates;
using static JalsaTia.Solbevio.Application.Enumerates.TimelineName;
using static JalsaTia.Solbevio.Data.Entity.TimelineEntity;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Utility;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UniRx;
using UnityEngine;
using UnityEngine.Playables;
using UnityModule.Playables;
using JalsaTia.Solbevio;

namespace JalsaTia.Solbevio.Presentation.View.MapTurn
{
	/// <summary>
	/// マップシーン ターン表示コントローラ
	/// </summary>
	public class Controller : CAFU.Core.Presentation.View.Controller<Controller, MapTurnPresenter, MapTurnPresenter.Factory>
	{
		/// <summary>
		/// 開始.
		/// </summary>
		protected override void OnStart()
		{
			base.OnStart();
			//FirebaseAnalytics
			FirebaseAnalytics.Instance.LogEventShow("map_turn");
			// This subscription is made before Load and Start are called, so it is in place by the
			// time the presenter starts.
			this.GetPresenter()
				.StartedAsObservable
				.Subscribe(_ => OnStarted())
				.AddTo(this);

			// ゲームの初期化
			this.GetPresenter()
				.Load();
			this.GetPresenter()
				.Start()
				.AddTo(this);
		}


		/// <summary>
		/// Presenter の開始後に呼ばれます.
		/// </summary>
		private void OnStarted()
		{
			PlayableDirector playableDirector;
			// Each timeline shows the hand-off into the current player: First plays Turn3to1,
			// Second Turn1to2 and Third Turn2to3, so the cycle wraps from the third player back to
			// the first.
			switch (this.GetPresenter<IPlayerTurnStatePresenter>().GetCurrentOrder())
			{
				case PlayerOrder.First:
					playableDirector = this.GetPresenter()
				.GetPlayableDirector(TimelineName.MapTurn.Turn3to1);
					break;

				case PlayerOrder.Second:
					playableDirector = this.GetPresenter()
						.GetPlayableDirector(TimelineName.MapTurn.Turn1to2);
					break;

				case PlayerOrder.Third:
					playableDirector = this.GetPresenter()
						.GetPlayableDirector(TimelineName.MapTurn.Turn2to3);
					break;

				default:
					// Any other order throws, so no timeline plays and the scene is not unloaded
					// by this method.
					throw new System.NotSupportedException("MapTurn only supports 3 players.");
			};

			// Playable 終了
			playableDirector.OnBehaviourStopAsObservable().First().Subscribe(_ =>
			{
				// First keeps a single stop event, so the scene is unloaded once.
				this.GetPresenter().UnloadScene(gameObject.scene);
			}).AddTo(this);

			// Play comes after the stop subscription so the end of this run is observed.
			playableDirector.Play();
		}
	}
}
