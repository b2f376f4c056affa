using JalsaTia.Elnotra.Domain.Enumerates;
using CAFU.Core.Domain.Model;
using UnityEngine;

namespace JalsaTia.Elnotra.Domain.Model
{
	/// <summary>
	/// 泳ぐ魚モデルのインターフェース
	/// </summary>
	public interface ISwimmingFishModel : IModel
	{
		/// <summary>
		/// 魚の種類
		/// </summary>
		FishType FishType { get; }
		
		/// <summary>
		/// 魚プレハブ
		/// </summary>
		GameObject FishPrefab { get; }
		
		/// <summary>
		/// 泳ぐスピード
		/// </summary>
		float SwimmingSpeed { get; }
		
		/// <summary>
		/// 泳ぐ方向
		/// </summary>
		SwimmingDirection SwimmingDirection { get; }
	}
}
