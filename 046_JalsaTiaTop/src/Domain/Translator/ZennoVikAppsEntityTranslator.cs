/*
 * Converts the app icon block list model back into one ZennoVikAppsEntity. The blocks are
 * flattened into a single sequence of app models. Each is translated by AppEntityTranslator into a
 * one-value observable, and the results are combined into one entity holding all app entities. The
 * Factory must set AppTranslator first.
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
	using UniRx;

	/// <summary>
	/// AppModelListからAppEntityListへの変換.
	/// </summary>
	public class ZennoVikAppsEntityTranslator : IZennoVikAppsEntityTranslator
	{
		public class Factory : DefaultTranslatorFactory<ZennoVikAppsEntityTranslator>
		{
			public Factory() : base()
			{
			}

			protected override void Initialize(ZennoVikAppsEntityTranslator instance)
			{
				base.Initialize(instance);

				instance.AppTranslator = new AppEntityTranslator.Factory().Create();
			}
		}

		private IAppEntityTranslator AppTranslator { get; set; }

		/// <summary>
		/// Model のデータを Entity データクラスに変換する.
		/// </summary>
		/// <returns>変換後 Entity データクラス.</returns>
		/// <param name="model">変換対象 Model データ.</param>
		public IObservable<IZennoVikAppsEntity> TranslateAsObservable(IZennoVikAppIconBlockListModel model)
		{
			return
				model.SelectMany(x => x)
				.Select(x => AppTranslator.TranslateAsObservable(x))
				.Zip()
				.Select(x => new ZennoVikAppsEntity()
				{
					List = x
				});
		}
	}
}
