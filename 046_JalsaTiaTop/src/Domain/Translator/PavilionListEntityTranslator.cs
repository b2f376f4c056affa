/*
 * Converts a list model of pavilion banners into a PavilionsEntity by translating each item with a
 * PavilionEntityTranslator and collecting the results in source order. The nested Factory creates
 * that item translator during Initialize, and Translate relies on it being set. An empty model
 * gives an entity with an empty list.
 */
namespace JalsaTia.Top.Domain.Translator
{
	using System.Collections.Generic;
	using System.Linq;
	using CAFU.Core.Domain.Translator;
	using CAFU.Core.Utility;
	using JalsaTia.Top.Data.Entity;
	using JalsaTia.Top.Data.Entity.LocalCache;
	using JalsaTia.Top.Domain.Model;

	/// <summary>
	/// PavilionListModel から PavilionListEntity への変換.
	/// </summary>
	public class PavilionListEntityTranslator : IPavilionListEntityTranslator
	{
		public class Factory : DefaultTranslatorFactory<PavilionListEntityTranslator>
		{
			public Factory() : base()
			{
			}

			protected override void Initialize(PavilionListEntityTranslator instance)
			{
				base.Initialize(instance);

				// The item translator comes from its own factory, so it is initialized the same
				// way as this class.
				instance.PavilionTranslator = new PavilionEntityTranslator.Factory().Create();
			}
		}

		private IPavilionEntityTranslator PavilionTranslator { get; set; }

		/// <summary>
		/// Model のデータを Entity データクラスに変換する.
		/// </summary>
		/// <returns>変換後 Entity データクラス.</returns>
		/// <param name="entityListEntity">変換対象 Model データ.</param>
		public IPavilionsEntity Translate(IPavilionBannerModelListModel entityListEntity)
		{
			return new PavilionsEntity()
			{
				List = entityListEntity.Select((x, index) => PavilionTranslator.Translate(x)).ToList(),
			};
		}		
	}
}
