using CAFU.Core.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity
{
	/// <summary>
	/// ネームプレートのエンティティインターフェース
	/// </summary>
	public interface INamePlateEntity : IEntity
	{
		/// <summary>
		/// 寿司の種類
		/// </summary>
		SushiType SushiType{ get; }
		/// <summary>
		/// 画像
		/// </summary>
		Sprite Image { get; }
	}
}
