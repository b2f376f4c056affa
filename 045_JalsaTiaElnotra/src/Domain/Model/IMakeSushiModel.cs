using CAFU.Core.Domain.Model;
using JalsaTia.Elnotra.Domain.Enumerates;
using UniRx;
using UnityEngine;

namespace JalsaTia.Elnotra.Domain.Model
{
	/// <summary>
	/// 作る寿司モデルのインターフェース
	/// </summary>
	public interface IMakeSushiModel : ISushiModel, IModel
	{
		/// <summary>
		/// インデックス（番号）
		/// </summary>
		int Index { get; }
	}
}
