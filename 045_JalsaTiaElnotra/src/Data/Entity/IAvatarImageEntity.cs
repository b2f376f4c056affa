using System.Collections.Generic;
using CAFU.Core.Data.Entity;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity
{
	/// <summary>
	/// アバターイメージのエンティティインターフェース
	/// </summary>
	public interface IAvatarImageEntity : IEntity
	{
		/// <summary>
		/// 体イメージリスト
		/// </summary>
		List<Sprite> BodyImageList { get;}
		
		/// <summary>
		/// 服イメージリスト
		/// </summary>
		List<AvatarImageEntity.AvatarClothesImage> ClothesImageList { get;}
		
		/// <summary>
		/// 頭イメージリスト
		/// </summary>
		List<AvatarImageEntity.AvatarHeadImage> HeadImageList { get;}
		
		/// <summary>
		/// 顔イメージリスト
		/// </summary>
		List<AvatarImageEntity.AvatarFaceImage> FaceImageList { get;}
	}
}
