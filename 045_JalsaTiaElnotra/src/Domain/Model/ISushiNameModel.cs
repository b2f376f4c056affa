using CAFU.Core.Domain.Model;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Elnotra.Domain.Model
{
	/// <summary>
	/// 寿司名モデルのインターフェース
	/// </summary>
	public interface ISushiNameModel : IModel
	{
		/// <summary>
		/// 寿司の種類
		/// </summary>
		SushiType SushiType { get; }
		
		/// <summary>
		/// ボイスのクリップ
		/// </summary>
		AudioClip Clip { get; }
	}
}
