/*
 * Builds the app icon block list model from a ZennoVikAppsEntity. It filters the apps, then
 * translates each remaining entity with AppModelTranslator, which may download images. It waits
 * for every result, sorts by Index and splits the models into blocks of four, each block tagged
 * with its position.
 */
namespace JalsaTia.Top.Domain.Translator
{
	using System;
	using System.Linq;
	using CAFU.Core.Domain.Translator;
	using Domain.Model;
	using ExtraLinq;
	using JalsaTia.Top.Data.Entity;
	using JalsaTia.Top.Data.Entity.LocalCache;
	using JalsaTia.Top.Domain.Model;
	using UniRx;
	using UnityEngine;

	/// <summary>
	/// AppEntityListからAppModelListへの変換.
	/// </summary>
	public class ZennoVikAppsModelTranslator : IZennoVikAppsModelTranslator
	{
		public class Factory : DefaultTranslatorFactory<ZennoVikAppsModelTranslator>
		{
			public Factory() : base()
			{
			}

			protected override void Initialize(ZennoVikAppsModelTranslator instance)
			{
				base.Initialize(instance);

				instance.AppTranslator = new AppModelTranslator.Factory().Create();
			}
		}

		private IAppModelTranslator AppTranslator { get; set; }

		/// <summary>
		/// Entity のデータを Model データクラスに変換する.
		/// </summary>
		/// <returns>変換後 Model データクラス.</returns>
		/// <param name="entity">変換対象 Entity データ.</param>
		public IObservable<IZennoVikAppIconBlockListModel> TranslateAsObservable(IZennoVikAppsEntity entity)
		{
			return
				entity.List
				.Where
				(
					x => { return
						UnityEngine.Application.isEditor ||
						UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer ||
						x.AppIdentifierEntity.Type == JalsaTia.Top.Application.Enumerate.AppType.Single;
					}
				)
				.Select(x => AppTranslator.TranslateAsObservable(x))
				.Zip()
				.Select(x => x.OrderBy(item => item.Index).ToList())
				.Select(x => new ZennoVikAppIconBlockListModel
				(
					x.Chunk(4).Select((y, i) => new ZennoVikAppIconBlockModel(y, i))
				));
		}		
	}
}
