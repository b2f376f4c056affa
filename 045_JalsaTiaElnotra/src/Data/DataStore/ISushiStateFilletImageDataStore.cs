using CAFU.Core.Data.DataStore;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.DataStore
{
	/// <summary>
	/// 握る画像のデータストア
	/// </summary>
	public interface ISushiStateFilletImageDataStore : IDataStore
	{
		/// <summary>
		/// 指定した寿司のネタ画像を取得
		/// </summary>
		/// <param name="sushiType">寿司の種類</param>
		Sprite GetSushiStateFilletImage(SushiType sushiType);
	}
}
