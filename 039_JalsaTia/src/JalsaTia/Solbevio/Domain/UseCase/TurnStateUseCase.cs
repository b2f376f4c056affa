/*
 * Keeps the current turn state in a ReactiveProperty that subscribers can observe, and persists it
 * under the key "TurnState" through a StoreUseCase that uses the turn-state translators. The live
 * value is held only in the property. Load copies the stored model's State into it, and Save
 * copies it back into the model before writing, so the store model can fall out of date between
 * those calls.
 */
using System;
using CAFU.Core.Domain.UseCase;
using CAFU.KeyValueStore.Domain.Repository;
using CAFU.StoreModel.Domain.UseCase;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.Translator;
using JalsaTia.Solbevio.Util;
using UniRx;

namespace JalsaTia.Solbevio.Domain.UseCase
{
	/// <summary>
	/// ターン状態ユースケース.
	/// </summary>
	public class TurnStateUseCase : ITurnStateUseCase, IUseCase
	{
		private const string KvsKey = "TurnState";

		/// <summary>
		/// ターン状態.
		/// </summary>
		ReactiveProperty<TurnState> TurnStateProperty;

		/// <summary>
		/// storeﾏｫﾇﾞﾙﾕｰｽｹｰｽ.
		/// </summary>
		IStoreUseCase<TurnStateModel> StoreUseCase;

		public TurnStateUseCase(IKeyValueRepository repository)
		{
			TurnStateProperty = new ReactiveProperty<TurnState>();
			// The store model is reached only through Load and Save; other members read and write
			// the property.
			StoreUseCase = new StoreUseCase<TurnStateModel, TurnStateEntity, TurnStateModelTranslator, TurnStateEntityTranslator>(repository, KvsKey);
		}

		// 外部公開プロパティ
		public IObservable<TurnState> TurnStateAsObservable
		{
			get { return TurnStateProperty; }
		}

		/// <summary>
		/// ターン状態.
		/// </summary>
		public TurnState TurnState
		{
			get { return TurnStateProperty.Value; }
			set { TurnStateProperty.Value = value; }
		}

		/// <summary>
		/// 読み込み.
		/// </summary>
		public void Load()
		{
			StoreUseCase.Load();
			// Setting the property pushes the loaded state to TurnStateAsObservable subscribers.
			TurnStateProperty.Value = StoreUseCase.Model.State;
		}

		/// <summary>
		/// 保存.
		/// </summary>
		public void Save()
		{
			// This copy must come first, or Save would write whatever State the model held at the
			// last Load.
			StoreUseCase.Model.State = TurnStateProperty.Value;
			StoreUseCase.Save();
		}

		/// <summary>
		/// ターン状態の初期化.
		/// </summary>
		public void Clear()
		{
			// Only the in-memory value is reset to Dice; nothing is stored until Save is called.
			TurnStateProperty.Value = TurnState.Dice;
		}
	}
}
