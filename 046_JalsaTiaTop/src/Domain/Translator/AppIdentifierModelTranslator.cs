namespace JalsaTia.Top.Domain.Translator
{
	using CAFU.Core.Domain.Translator;
	using global::Domain.Model;
	using JalsaTia.Top.Data.DataStore;
	using JalsaTia.Top.Data.Entity;
	using JalsaTia.Top.Domain.Model;
	using UnityEngine;

	/// <summary>
	/// AppIdentifierEntityからAppIdentifierModelへの変換.
	/// </summary>
	public class AppIdentifierModelTranslator : IModelTranslator<IAppIdentifierEntity, IAppIdentifierModel>
	{
		/// <summary>
		/// Entity のデータを Model データクラスに変換する.
		/// </summary>
		/// <returns>変換後 Model データクラス.</returns>
		/// <param name="entity">変換対象 Entity データ.</param>
		public IAppIdentifierModel Translate(IAppIdentifierEntity entity)
		{
			// Copies the identifier fields as they are; a null entity throws here.
			return new AppIdentifierModel(entity.Type, entity.BundleIdentifier, entity.AppleID, entity.PackageName);
		}
	}
}
