/*
 * Builds an app model from an app entity by first getting a sprite, then wrapping it with its
 * emission index and the entity's identifier. An entity that already carries a Texture2D yields a
 * sprite at once. One with an image URI downloads the texture by web request. Any other entity
 * type throws ArgumentException when the method is called, not through the observable.
 */
namespace JalsaTia.Top.Domain.Translator
{
	using System;
	using System.IO;
	using CAFU.Core.Domain.Translator;
	using Domain.Model;
	using JalsaTia.Top.Data.DataStore;
	using JalsaTia.Top.Data.Entity;
	using JalsaTia.Top.Domain.Model;
	using UniRx;
	using UnityEngine;

	/// <summary>
	/// AppEntityからAppModelへの変換.
	/// </summary>
	public class AppModelTranslator : IAppModelTranslator
	{
		public class Factory : DefaultTranslatorFactory<AppModelTranslator>
		{
			public Factory() : base()
			{
			}
		}

		/// <summary>
		/// Entity のデータを Model データクラスに変換する.
		/// </summary>
		/// <returns>変換後 Model データクラス.</returns>
		/// <param name="entity">変換対象 Entity データ.</param>
		public IObservable<IAppModel> TranslateAsObservable(IAppEntity entity)
		{
			// Index is the sprite's position within this observable; Observable.Return emits one
			// value, so on that path it is 0.
			return
				CreateSpriteAsObservable(entity)
				.Select((sprite, index) => new AppModel(index, sprite, entity.AppIdentifierEntity));
		}

		private static IObservable<Sprite> CreateSpriteAsObservable(IAppEntity entity)
		{
			//---- IHasTexture2DAppEntity
			var IHasTexture2DAppEntity = entity as IHasTexture2DAppEntity;
			// The texture check runs before the URL check, so an entity implementing both uses its
			// in-memory texture and never downloads.
			if (IHasTexture2DAppEntity != null)
			{
				return
					Observable.Return(CreateSpriteFromTexture(IHasTexture2DAppEntity.Image, IHasTexture2DAppEntity.Image.name));
			}

			//---- IHasImageURLAppEntity
			var castedEntity = entity as IHasImageURLAppEntity;
			if (castedEntity != null)
			{
				return
					UniRx.ObservableUnityWebRequest
					.GetTexture(castedEntity.ImageURI.ToString())
					.Select
					(
						x => CreateSpriteFromTexture(x, Path.GetFileNameWithoutExtension(castedEntity.ImageURI.ToString()))
					);
			}

			throw new ArgumentException($"Type of entity '{entity.GetType().FullName}' does not supported.");
		}

		private static Sprite CreateSpriteFromTexture(Texture2D texture2D, string name)
		{
			// The rectangle covers the whole texture, and Vector2.one / 2 puts the pivot at (0.5,
			// 0.5), the centre.
			Sprite sprite = Sprite.Create(
				texture2D,
				new Rect(Vector2.zero, new Vector2(texture2D.width, texture2D.height)),
				Vector2.one / 2f);

			sprite.name = name;
			// The texture is named too because AppEntityTranslator reads texture.name for the
			// entity name and cache path.
			sprite.texture.name = name;

			return sprite;
		}
	}
}
