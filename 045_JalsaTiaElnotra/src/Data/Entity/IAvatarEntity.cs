using CAFU.Core.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity
{
	/// <summary>
	/// アバターのエンティティインターフェース
	/// </summary>
	public interface IAvatarEntity : IEntity
	{
		/// <summary>
		/// 体イメージ
		/// </summary>
		Sprite BodyImage { get; }
		
		/// <summary>
		/// 洋服イメージ
		/// </summary>
		Sprite ClothesImage { get; }
		
		/// <summary>
		/// 髪の毛イメージ
		/// </summary>
		Sprite HairImage { get; }
		
		/// <summary>
		/// 髪の毛の色のタイプ
		/// </summary>
		AvatarHairColorType HairColorType { get; }
		
		/// <summary>
		/// 髪の毛アクセサリを持っているか
		/// </summary>
		bool HasHairAccessory { get; }
		
		/// <summary>
		/// 髪の毛アクセサリのイメージ
		/// </summary>
		Sprite HairAccessoryImage { get; }
		
		/// <summary>
		/// 普通の顔イメージ
		/// </summary>
		Sprite NormalFaceImage { get; }
		
		/// <summary>
		/// 食べてる顔イメージ
		/// </summary>
		Sprite EatingFaceImage { get; }
		
		/// <summary>
		/// 笑顔イメージ
		/// </summary>
		Sprite SmileFaceImage { get; }
	}
}
