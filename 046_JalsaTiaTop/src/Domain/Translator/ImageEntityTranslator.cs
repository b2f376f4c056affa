/*
 * Packs a name, an image URI and an optional texture into an ImageEntity, encoding the texture to
 * PNG bytes. A null texture gives null Data instead of throwing, so the entity can carry just the
 * name and URI.
 */
namespace JalsaTia.Top.Domain.Translator
{
	using System;
	using CAFU.Core.Domain.Translator;
	using Domain.Model;
	using JalsaTia.Top.Data.Entity;
	using static JalsaTia.Top.Data.Entity.LocalCache.PavilionEntity;
	using UnityEngine;

	/// <summary>
	/// ImageModelからImageEntityへの変換.
	/// </summary>
	public class ImageEntityTranslator : IImageEntityTranslator
	{
		public class Factory : DefaultTranslatorFactory<ImageEntityTranslator>
		{
			public Factory() : base()
			{
			}
		}

		/// <summary>
		/// Model のデータを Entity データクラスに変換する.
		/// </summary>
		/// <returns>変換後 Entity データクラス.</returns>
		public IImageEntity Translate(string name, Uri imageURI, UnityEngine.Texture2D texture)
		{
			// EncodeToPNG runs here, so the encoding cost is paid at translation time.
			return new ImageEntity()
			{
				Name = name,
				ImageURI = imageURI,
				Data = texture == null ? null : texture.EncodeToPNG(),
			};
		}		
	}
}
