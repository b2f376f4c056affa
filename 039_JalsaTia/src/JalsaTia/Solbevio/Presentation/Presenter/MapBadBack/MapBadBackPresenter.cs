/*
 * Drives a map event that sends the current player back along the linear map. The factory wires
 * every use case, sharing one key-value repository among the player, linear-map and round-turn use
 * cases. Load fills all use cases, Start signals StartedAsObservable, and GetVoice picks a clip
 * from the current masu's MasuAttributeMoveTo back type. Close moves the player to that
 * attribute's Position, saves, then unloads the scene.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UniRx;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.LinearMap.Presentation.Presenter;
using CAFU.LinearMap.Domain.UseCase;
using CAFU.LazyEventHook.Presentation.Presenter;
using CAFU.LazyEventHook.Domain.Track;
using CAFU.Routing.Domain.UseCase;
using CAFU.TurnBasedStrategy.Domain.UseCase;
using CAFU.KeyValueStore.Domain.Repository;
using CAFU.Timeline.Domain.UseCase;
using CAFU.ScriptableModel.Domain.UseCase;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model.Masu;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.UseCase;
using JalsaTia.Solbevio.Domain.Translator;
using JalsaTia.Solbevio.Domain.UseCase.Save;
using JalsaTia.Solbevio.Util;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;

namespace JalsaTia.Solbevio.Presentation.Presenter.MapBadBack
{
	public class MapBadBackPresenter :
		CAFU.Timeline.Presentation.Presenter.ITimelinePresenter<TimelineName.MapBadBack, JalsaTia.Solbevio.Data.Entity.TimelineEntity.MapBadBack>,
		CAFU.LazyEventHook.Presentation.Presenter.ILazyEventHookPresenter,
		JalsaTia.Common.ButtonTransition.Presentation.Presenter.IButtonTransitionPresenter,
		IClosePresenter,
		IPlayerItemPresenter,
		IPlayerMasuMapPresenter,
		CAFU.Core.Presentation.Presenter.IPresenter,
		IPlayerPresenter,
		IPlayerLinearMapPresenter,
		CAFU.LinearMap.Presentation.Presenter.ILinearMapPresenter
	{

		/// <summary>
		/// Receives one Unit on each Start call; StartedAsObservable exposes it so other code can
		/// react to the presenter starting.
		/// </summary>
		private EmptyBehaviorSubject<UniRx.Unit> StartedSubject = new EmptyBehaviorSubject<UniRx.Unit>();

		public IObservable<UniRx.Unit> StartedAsObservable {
			get {
				return this.StartedSubject;
			}
		}

		public ITimelineUseCase<TimelineName.MapBadBack, JalsaTia.Solbevio.Data.Entity.TimelineEntity.MapBadBack> TimelineUseCase { get; private set; }
		public TransitionUseCase TransitionUseCase { get; private set; }
		public IRoutingUseCase RoutingUseCase { get; private set; }

		// プレイヤーマップユースケース
		public IPlayerMapUseCase PlayerMapUseCase { get; private set; }

		// リニアマップユースケース
		public ILinearMapUseCase LinearMapUseCase { get; private set; }

		// マスマップユースケース
		public IMasuMapUseCase MasuMapUseCase { get; private set; }

		// ゲームアイテムマップ
		public IScriptableModelMapUseCase<ItemModel> ItemMapUseCase { get; private set; }

		// ラウンドターンユースケース.
		public IRoundTurnUseCase<CAFU.TurnBasedStrategy.Domain.Model.RoundTurnModel> RoundTurnUseCase { get; private set; }

		/// <summary>
		/// Only loaded, never saved: it is read-only voice data that GetVoice looks up by back
		/// type.
		/// </summary>
		IScriptableModelMapUseCase<BackTypeVoiceModel> BackTypeVoiceMapUseCase { get; set; }

		/// <summary>
		/// Call before Start, GetVoice or Close, since those read the current player, the masu
		/// attributes and the voice map held by these use cases.
		/// </summary>
		public void Load()
		{
			ItemMapUseCase.Load ();

			PlayerMapUseCase.Load ();
			LinearMapUseCase.Load ();
			RoundTurnUseCase.Load ();

			BackTypeVoiceMapUseCase.Load ();
		}

		/// <summary>
		/// Persists only the three use cases built on the shared key-value repository; the item and
		/// voice maps are loaded but never written back.
		/// </summary>
		public void Save()
		{
			PlayerMapUseCase.Save ();
			LinearMapUseCase.Save ();
			RoundTurnUseCase.Save ();
		}

		public IDisposable Start()
		{
			this.StartedSubject.OnNext (UniRx.Unit.Default);

			// Start sets up no subscription, so it hands back an empty disposable and the caller
			// has nothing to release.
			return UniRx.Disposable.Empty;
		}

		public AudioClip GetVoice()
		{
			var masuModel = this.GetCurrentPlayerMasuModel ();
			var attribute = masuModel.GetAttribute<MasuAttributeMoveTo> ();
			// The back type's numeric value is the key into the voice map, so a BackType whose
			// value is 2 plays ModelMap[2].Voice.
			return this.BackTypeVoiceMapUseCase.ModelMap [(int)attribute.BackType].Voice;
		}

		public void Close(Scene scene)
		{
			// 現在のプレイヤーイベントのポジションに移動する
			var movedPosition = this.GetCurrentPlayerMasuModel ().GetAttribute<MasuAttributeMoveTo> ().Position;
			// The move comes before Save so the player's new position is in the persisted
			// linear-map state before the scene is unloaded.
			this.LinearMapUseCase.MoveTo (this.GetCurrentPlayer ().Id, movedPosition);
			this.Save ();

			this.RoutingUseCase.UnloadScene(scene.name);
		}

		/// <summary>
		/// ファクトリークラス
		/// </summary>
		public class Factory : DefaultPresenterFactory<MapBadBackPresenter>
		{
			protected override void Initialize(MapBadBackPresenter instance)
			{
				base.Initialize (instance);

				// One repository instance is passed to the player, linear-map and round-turn use
				// cases, so all three read and write the same store at KeyValuePath.
				var keyValueRepository = new DefaultKeyValueRepository.Factory().Create (JalsaTia.Solbevio.Application.Enumerates.Constants.KeyValuePath);

				instance.TimelineUseCase = new TimelineUseCase<TimelineName.MapBadBack, JalsaTia.Solbevio.Data.Entity.TimelineEntity.MapBadBack>.Factory ().Create ();
				instance.TransitionUseCase = new TransitionUseCase.Factory ().Create ();
				instance.RoutingUseCase = new RoutingUseCase.Factory ().Create ();
				instance.PlayerMapUseCase = new PlayerMapUseCase (keyValueRepository);
				instance.MasuMapUseCase = new MasuMapUseCase ();
				// MasuMapUseCase must be assigned first: its ModelMap.Count sets the length of the
				// linear map.
				instance.LinearMapUseCase = new LinearMapUseCase (instance.MasuMapUseCase.ModelMap.Count, keyValueRepository);
				instance.RoundTurnUseCase = new CAFU.TurnBasedStrategy.Domain.UseCase.RoundTurnUseCase(keyValueRepository);
				instance.ItemMapUseCase = new ScriptableModelMapUseCase<ItemEntityList, ItemEntity, ItemModel, ItemModelTranslator> ();
				instance.BackTypeVoiceMapUseCase = new ScriptableModelMapUseCase<BackTypeVoiceEntityList, BackTypeVoiceEntity, BackTypeVoiceModel, BackTypeVoiceModelTranslator> ();
			}
		}
	}
}
