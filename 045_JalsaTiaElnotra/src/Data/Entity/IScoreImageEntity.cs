using System.Collections.Generic;
using CAFU.Core.Data.Entity;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity
{
	/// <summary>
	/// スコアイメージのエンティティインターフェース
	/// </summary>
	public interface IScoreImageEntity : IEntity
	{
		/// <summary>
		/// スコアイメージリスト
		/// </summary>
		List<Sprite> ScoreImageList { get;}
	}
}
