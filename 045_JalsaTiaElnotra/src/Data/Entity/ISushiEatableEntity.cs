using System.Collections.Generic;
using CAFU.Core.Data.Entity;

namespace JalsaTia.Elnotra.Data.Entity
{
	/// <summary>
	/// 寿司が食べられる可否のエンティティインターフェース
	/// </summary>
	public interface ISushiEatableEntity : IEntity
	{
		/// <summary>
		/// 寿司食べれる可否リスト
		/// </summary>
		List<SushiEatableEntity.SushiEatable> SushiEatableList { get;}
	}
}
