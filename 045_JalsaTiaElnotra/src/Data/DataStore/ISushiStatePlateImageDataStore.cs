using CAFU.Core.Data.DataStore;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.DataStore
{
	/// <summary>
	/// 皿画像のデータストア
	/// </summary>
	public interface ISushiStatePlateImageDataStore : IDataStore
	{
		/// <summary>
		/// 指定した寿司の皿画像を取得
		/// </summary>
		/// <param name="sushiType">寿司の種類</param>
		Sprite GetSushiStatePlateImage(SushiType sushiType);
	}
}
