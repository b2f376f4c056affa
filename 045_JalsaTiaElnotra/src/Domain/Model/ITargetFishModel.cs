using JalsaTia.Elnotra.Domain.Enumerates;
using CAFU.Core.Domain.Model;
using UnityEngine;

namespace JalsaTia.Elnotra.Domain.Model
{
	/// <summary>
	/// ターゲットする魚モデルのインターフェース
	/// </summary>
	public interface ITargetFishModel : IModel
	{
		/// <summary>
		/// ターゲットする魚のインデックス
		/// </summary>
		TargetFishIndex TargetFishIndex { get; }
		
		/// <summary>
		/// 魚の種類
		/// </summary>
		FishType FishType { get; }
		
		/// <summary>
		/// 魚の画像
		/// </summary>
		Sprite FishImage { get; }

		/// <summary>
		/// 魚のネームプレートの画像
		/// </summary>
		Sprite FishNamePlateImage { get; }
		
		/// <summary>
		/// キャッチしたかどうか
		/// </summary>
		bool Caught { get; set; }
	}
}
