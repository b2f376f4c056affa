using CAFU.Core.Domain.Model;
using UnityEngine;

namespace JalsaTia.Elnotra.Domain.Model
{
	/// <summary>
	/// スコアモデルのインターフェース
	/// </summary>
	public interface IScoreModel : IModel
	{
		/// <summary>
		/// スコア
		/// </summary>
		int Score { get; set; }
		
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
