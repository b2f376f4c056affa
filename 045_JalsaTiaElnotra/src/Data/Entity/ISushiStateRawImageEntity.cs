using System.Collections.Generic;
using CAFU.Core.Data.Entity;

namespace JalsaTia.Elnotra.Data.Entity
{
	/// <summary>
	/// 生状態画像のエンティティインターフェース
	/// </summary>
	public interface ISushiStateRawImageEntity : IEntity
	{
		/// <summary>
		/// 生状態画像リスト
		/// </summary>
		List<SushiStateRawImageEntity.SushiStateRawImage> SushiStateRawImageList { get;}
	}
}
