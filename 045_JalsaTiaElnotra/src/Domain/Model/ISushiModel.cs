using CAFU.Core.Domain.Model;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Elnotra.Domain.Model
{
	/// <summary>
	/// 寿司モデルのインターフェース
	/// </summary>
	public interface ISushiModel : IModel
	{
		/// <summary>
		/// 寿司の種類
		/// </summary>
		SushiType SushiType { get; }
		
		/// <summary>
		/// 寿司イメージ
		/// </summary>
		Sprite SushiImage { get; }
	}
}
