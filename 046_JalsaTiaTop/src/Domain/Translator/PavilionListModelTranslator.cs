/*
 * Turns a PavilionsEntity into a banner list model, translating each pavilion with a
 * PavilionModelTranslator that the Factory sets up. For each pavilion it passes the
 * caller-supplied loaders' observables for the small and large images. It also passes the project
 * context looked up by project name and the pavilion's position as its index.
 */
namespace JalsaTia.Top.Domain.Translator
{
	using System;
	using System.Linq;
	using CAFU.Core.Domain.Translator;
	using CAFU.Core.Utility;
	using JalsaTia.Top.Data.Entity;
	using JalsaTia.Top.Data.Entity.LocalCache;
	using JalsaTia.Top.Domain.Model;
	using Common.Projects.Data.Entity;
	using UnityModule.AssetBundleManagement;

	/// <summary>
	/// PavilionListEntity から PavilionListModel への変換.
	/// </summary>
	public class PavilionListModelTranslator : IPavilionListModelTranslator
	{
		public class Factory : DefaultTranslatorFactory<PavilionListModelTranslator>
		{
			public Factory() : base()
			{
			}

			protected override void Initialize(PavilionListModelTranslator instance)
			{
				base.Initialize(instance);

				// Translate depends on this property, so the translator must come from this
				// factory.
				instance.PavilionTranslator = new PavilionModelTranslator.Factory().Create();
			}
		}

		private IPavilionModelTranslator PavilionTranslator { get; set; }

		/// <summary>
		/// Entity のデータを Model データクラスに変換する.
		/// </summary>
		/// <returns>変換後 Model データクラス.</returns>
		/// <param name="entity">変換対象 Entity データ.</param>
		public IPavilionBannerModelListModel Translate(IPavilionsEntity entity, Func<IImageEntity, IObservable<UnityEngine.Texture2D>> loadSmallImageDelegate, Func<IImageEntity, IObservable<UnityEngine.Texture2D>> loadLargeImageDelegate)
		{
			return new PavilionBannerModelListModel
			(
				entity.List.Select((x, index) => PavilionTranslator.Translate(x, loadSmallImageDelegate(x.SmallImageEntity), loadLargeImageDelegate(x.LargeImageEntity), ProjectContextEntityList.Instance.GetProjectContext(x.ProjectName) as IDownloadableProjectContext, index))
			);
		}		
	}
}
