using System.Collections.Generic;
using CAFU.Core.Data.Entity;

namespace JalsaTia.Elnotra.Data.Entity
{
	/// <summary>
	/// トッピング画像のエンティティインターフェース
	/// </summary>
	public interface ISushiStateToppingImageEntity : IEntity
	{
		/// <summary>
		/// トッピング画像リスト
		/// </summary>
		List<SushiStateToppingImageEntity.SushiStateToppingImage> SushiStateToppingImageList { get;}
	}
}
