using CAFU.Core.Data.DataStore;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.DataStore
{
	/// <summary>
	/// アバター画像のデータストア
	/// </summary>
	public interface IAvatarImageDataStore : IDataStore
	{
		/// <summary>
		/// 体のイメージを取得する
		/// </summary>
		Sprite GetBodyImage();
		
		/// <summary>
		/// 服のイメージを取得する
		/// </summary>
		/// <param name="avatarType">アバタータイプ</param>
		Sprite GetClothesImage(AvatarType avatarType);

		/// <summary>
		/// 頭のイメージを取得する
		/// </summary>
		/// <param name="avatarType">アバタータイプ</param>
		AvatarImageEntity.HeadImage GetHeadImage(AvatarType avatarType);
		
		/// <summary>
		/// 顔イメージを取得する
		/// </summary>
		/// <param name="avatarType">アバタータイプ</param>
		AvatarImageEntity.FaceImage GetFaceImage(AvatarType avatarType);
	}
}
