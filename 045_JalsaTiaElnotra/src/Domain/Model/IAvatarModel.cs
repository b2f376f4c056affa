using CAFU.Core.Domain.Model;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;
using System.Collections.Generic;

namespace JalsaTia.Elnotra.Domain.Model
{
	/// <summary>
	/// アバターモデルのインターフェース
	/// </summary>
	public interface IAvatarModel : IModel
	{
		/// <summary>
		/// 体イメージ
		/// </summary>
		Sprite BodyImage { get; }
		
		/// <summary>
		/// 服イメージ
		/// </summary>
		Sprite ClothesImage { get; }
		
		/// <summary>
		/// 頭イメージ
		/// </summary>
		Sprite HairImage { get; }
		
		/// <summary>
		/// 髪の毛の色
		/// </summary>
		Color HairColor { get; }
		
		/// <summary>
		/// 髪の毛アクセサリを付けているか
		/// </summary>
		bool HasHairAccessory { get; }
		
		/// <summary>
		/// 髪の毛アクセサリイメージ
		/// </summary>
		Sprite HairAccessoryImage { get; }
		
		/// <summary>
		/// 顔イメージディクショナリ
		/// </summary>
		Dictionary<AvatarFaceState, Sprite> FaceImageDictionary { get; }
	}
}
