using CAFU.Core.Data.DataStore;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.DataStore
{
	/// <summary>
	/// 生状態画像のデータストア
	/// </summary>
	public interface ISushiStateRawImageDataStore : IDataStore
	{
		/// <summary>
		/// 生状態指定した寿司のシャリ画像を取得
		/// </summary>
		/// <param name="sushiType">寿司の種類</param>
		Sprite GetSushiStateRawImage(SushiType sushiType);
	}
}
