/*
 * Turns an app model into an app entity for caching. The sprite's texture is encoded to PNG bytes
 * and named after the texture. It also gets a file URI that points at the image cache path for
 * that name. The result is a one-value observable whose entity is built at call time, not at
 * subscription.
 */
namespace JalsaTia.Top.Domain.Translator
{
	using System;
	using System.IO;
	using CAFU.Core.Domain.Translator;
	using Domain.Model;
	using JalsaTia.Top.Data.DataStore;
	using JalsaTia.Top.Data.Entity;
	using JalsaTia.Top.Data.Entity.LocalCache;
	using JalsaTia.Top.Domain.Model;
	using UniRx;
	using UnityEngine;

	/// <summary>
	/// AppModelからAppEntityへの変換.
	/// </summary>
	public class AppEntityTranslator : IAppEntityTranslator
	{
		public class Factory : DefaultTranslatorFactory<AppEntityTranslator>
		{
			public Factory() : base()
			{
			}
		}

		/// <summary>
		/// Model のデータを Entity データクラスに変換する.
		/// </summary>
		/// <returns>変換後 Entity データクラス.</returns>
		/// <param name="model">変換対象 Model データ.</param>
		public IObservable<IAppEntity> TranslateAsObservable(IAppModel model)
		{
			var sprite = model.Sprite;

			// The "file" scheme with an empty host makes a local URI from GenerateCachePath, so
			// the texture name serves both as Name and as the cache key.
			return
				Observable.Return<IAppEntity>(
					new AppEntity()
					{
						AppIdentifierEntity = model.AppIdentifierEntity,
						Data = sprite.texture.EncodeToPNG(),
						Name = sprite.texture.name,
						ImageURI = new UriBuilder()
						{
							Scheme = "file",
							Host = string.Empty,
							Path = ImageDataStore.GenerateCachePath(sprite.texture.name),
						}.Uri,
					});
		}
	}
}
