using System.Collections.Generic;
using CAFU.Core.Data.Entity;

namespace JalsaTia.Elnotra.Data.Entity
{
	/// <summary>
	/// 皿画像のエンティティインターフェース
	/// </summary>
	public interface ISushiStatePlateImageEntity : IEntity
	{
		/// <summary>
		/// 皿画像リスト
		/// </summary>
		List<SushiStatePlateImageEntity.SushiStatePlateImage> SushiStatePlateImageList { get;}
	}
}
