using CAFU.Core.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity
{
	/// <summary>
	/// 寿司名のエンティティインターフェース
	/// </summary>
	public interface ISushiNameEntity : IEntity
	{
		/// <summary>
		/// 寿司の種類
		/// </summary>
		SushiType SushiType{ get; } 
		/// <summary>
		/// ボイスのクリップ
		/// </summary>
		AudioClip Clip { get; }
	}
}
