/*
 * Wraps a name, an image URI and a sprite observable into an ImageModel. It does not subscribe to
 * the observable, so no image is loaded here. Any loading is left to whoever later subscribes to
 * SpriteObservable.
 */
namespace JalsaTia.Top.Domain.Translator
{
	using System;
	using UniRx;
	using ExtraLinq;
	using ExtraUniRx;
	using CAFU.Core.Domain.Translator;
	using UnityModule.AssetBundleManagement;
	using JalsaTia.Top.Data.Entity;
	using global::Domain.Model;

	/// <summary>
	/// ImageEntity から ImageModelへの変換.
	/// </summary>
	public class ImageModelTranslator : IImageModelTranslator
	{
		public class Factory : DefaultTranslatorFactory<ImageModelTranslator>
		{
			public Factory() : base()
			{
			}
		}

		/// <summary>
		/// Entity のデータを Model データクラスに変換する.
		/// </summary>
		/// <returns>変換後 Model データクラス.</returns>
		public IImageModel Translate(string name, Uri imageURI, ICachedObservable<UnityEngine.Sprite> spriteObservable)
		{
			// The same observable instance is stored, not a new one.
			return new ImageModel()
			{
				Name = name,
				ImageURI = imageURI,
				SpriteObservable = spriteObservable,
			};
		}		
	}
}
