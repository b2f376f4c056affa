using System.Collections.Generic;
using CAFU.Core.Data.Entity;

namespace JalsaTia.NamePlatero.Data.Entity
{
	/// <summary>
	/// ネームプレートイメージのエンティティインターフェース
	/// </summary>
	public interface INamePlateImageEntity : IEntity
	{
        /// <summary>
        /// ネームプレートイメージリスト
        /// </summary>
        List<NamePlateImageEntity.NamePlateImage> NamePlateImageList { get;}
	}
}
