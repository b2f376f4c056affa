using CAFU.Core.Data.Entity;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity
{
	/// <summary>
	/// スコアのエンティティインターフェース
	/// </summary>
	public interface IScoreEntity : IEntity
	{
		/// <summary>
		/// スコア
		/// </summary>
		int Score { get; }
		
		/// <summary>
		/// 下1桁の画像
		/// </summary>
		Sprite Digit2Image { get; }	
		/// <summary>
		/// 上1桁の画像
		/// </summary>
		Sprite Digit1Image { get; }	
	}
}
