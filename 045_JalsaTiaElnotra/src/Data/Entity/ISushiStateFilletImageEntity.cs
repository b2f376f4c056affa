using System.Collections.Generic;
using CAFU.Core.Data.Entity;

namespace JalsaTia.Elnotra.Data.Entity
{
	/// <summary>
	/// 握る画像のエンティティインターフェース
	/// </summary>
	public interface ISushiStateFilletImageEntity : IEntity
	{
		/// <summary>
		/// 握る画像リスト
		/// </summary>
		List<SushiStateFilletImageEntity.SushiStateFilletImage> SushiStateFilletImageList { get;}
	}
}
