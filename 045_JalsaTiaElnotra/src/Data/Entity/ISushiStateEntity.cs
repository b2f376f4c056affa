using System.Collections.Generic;
using CAFU.Core.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity
{
	/// <summary>
	/// 寿司状態のエンティティインターフェース
	/// </summary>
	public interface ISushiStateEntity : IEntity
	{
		/// <summary>
		/// 寿司の種類
		/// </summary>
		SushiType SushiType{ get; }
		/// <summary>
		/// 食べられる可否
		/// </summary>
		bool Eatable { get; }
		/// <summary>
		/// 寿司状態ディクショナリ
		/// </summary>
		Dictionary<SushiState, Sprite> SushiStateDictionary { get; }
	}
}
