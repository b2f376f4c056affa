using CAFU.Core.Domain.Model;
using JalsaTia.Elnotra.Domain.Enumerates;
using System.Collections.Generic;
using UnityEngine;

namespace JalsaTia.Elnotra.Domain.Model
{
	/// <summary>
	/// 寿司状態モデルのインターフェース
	/// </summary>
	public interface ISushiStateModel : IModel
	{
		/// <summary>
		/// 寿司の種類
		/// </summary>
		SushiType SushiType { get; }
		
		/// <summary>
		/// 寿司状態ディクショナリ
		/// </summary>
		Dictionary<SushiState, Sprite> SushiStateDictionary { get; }
	}
}
