/*
 * Tracks the current background type in a state model that starts at Type_01 and cycles through
 * Type_05 back to Type_01. The background image and the magazine entity for a type are found by
 * matching its key in key/value repository lists. ChangeBackgroundType advances the state, while
 * GetNextBackgroundType computes the following type without changing anything. Both share the wrap
 * rule from LastBackgroundType, so the preview and the actual change agree. Subscribers learn of
 * changes through the state model's change stream.
 */
using UniRx;
using CAFU.Core.Utility;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Model;
using System;
using System.Linq;
using UnityEngine;
using CAFU.Generics.Domain.Repository;
using CAFU.Generics.Data.DataStore;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Data.Entity;

namespace JalsaTia.Belterel.Domain.UseCase
{
	public class BackgroundUseCase : IBackgroundUseCase
	{
		public class Factory : DefaultUseCaseFactory<BackgroundUseCase>
		{
			protected override void Initialize(BackgroundUseCase instance)
			{
				base.Initialize(instance);

				// Type_01 is the starting state, the same value InitializeBackgroundType and the
				// wrap-around reset to.
				instance.BackgroundTypeStateModel = new GenericStateModel<BackgroundType>(BackgroundType.Type_01);

				instance.BackgroundPairEntityListRepository = new GenericRepository<BackgroundPairEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
				instance.MagazinePairEntityListRepository = new GenericRepository<MagazinePairEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();

				instance.Initialize();
			}
		}

		/// <summary>
		/// 背景種別のStateModel
		/// </summary>
		private GenericStateModel<BackgroundType> BackgroundTypeStateModel { get; set; }

		/// <summary>
		/// 背景種別ペアEntityリストリポジトリ
		/// </summary>
		private IGenericRepository<BackgroundPairEntityList> BackgroundPairEntityListRepository { get; set; }

		/// <summary>
		/// 雑誌種別ペアEntityリストリポジトリ
		/// </summary>
		private IGenericRepository<MagazinePairEntityList> MagazinePairEntityListRepository { get; set; }

		/// <summary>
		/// 背景種別を初期化する
		/// </summary>
		public void InitializeBackgroundType()
		{
			BackgroundTypeStateModel.Change(BackgroundType.Type_01);
		}

		/// <summary>
		/// 背景種別を変更する
		/// </summary>
		public void ChangeBackgroundType()
		{
			// Wraps instead of advancing past the last type. For example, Type_03 becomes Type_04,
			// and Type_05 becomes Type_01.
			if (LastBackgroundType())
            {
				BackgroundTypeStateModel.Change(BackgroundType.Type_01);
			}
			else
            {
				BackgroundTypeStateModel.Next();
            }
		}

		/// <summary>
		/// 現在の背景画像を取得する
		/// </summary>
		public Texture2D GetCurrentBackgroundImage()
		{
			// Throws InvalidOperationException if the list has no entry keyed by the current type.
			return BackgroundPairEntityListRepository.GetEntity().List
				.First((entity) => entity.Key == BackgroundTypeStateModel.GetCurrent()).Value.Image;
		}

		/// <summary>
		/// 次の背景画像を取得する
		/// </summary>
		/// <returns></returns>
		public Texture2D GetNextBackgroundImage()
		{
			// Only peeks at the next type; the current state is unchanged, so calling this
			// repeatedly returns the same image.
			return BackgroundPairEntityListRepository.GetEntity().List
				.First((entity) => entity.Key == GetNextBackgroundType()).Value.Image;
		}

		/// <summary>
		/// 現在の雑誌データベースEntityを取得する
		/// </summary>
		/// <returns></returns>
		public IMagazineEntity GetCurrentMagazineEntity()
		{
			// The magazine list is keyed by background type, so changing the background also
			// changes which magazine entity is returned.
			return MagazinePairEntityListRepository.GetEntity().List
				.First((entity) => entity.Key == BackgroundTypeStateModel.GetCurrent()).Value;
		}

        /// <summary>
        /// 背景種別に変化があることを検知する
        /// </summary>
        /// <returns></returns>
        public IObservable<BackgroundType> OnChangeBackgroundTypeAsObservable()
        {
			// Fires for every Change or Next on the state model, including the reset done by
			// InitializeBackgroundType.
			return BackgroundTypeStateModel.OnChangeAsObservable();
        }

		/// <summary>
		/// 現在の背景種別が最後かどうかを返す
		/// </summary>
		/// <returns></returns>
		private bool LastBackgroundType()
		{
			// Type_05 is hard-coded as the last type, so adding a type after it requires changing
			// this check.
			return BackgroundTypeStateModel.GetCurrent() == BackgroundType.Type_05;
		}

		/// <summary>
		/// 次の背景種別を返す
		/// </summary>
		/// <returns></returns>
		private BackgroundType GetNextBackgroundType()
		{
			if (LastBackgroundType())
            {
				return BackgroundType.Type_01;
            }
			else
            {
				// Adds one to the enum's underlying value; if no type has that value,
				// GetNextBackgroundImage's First finds no key and throws.
				return BackgroundTypeStateModel.GetCurrent() + 1;
			}
		}

		/// <summary>
		/// 初期化処理
		/// </summary>
		private void Initialize()
        {
        }
    }
}
