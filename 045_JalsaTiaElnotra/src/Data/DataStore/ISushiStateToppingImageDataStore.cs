using CAFU.Core.Data.DataStore;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.DataStore
{
	/// <summary>
	/// トッピング画像のデータストア
	/// </summary>
	public interface ISushiStateToppingImageDataStore : IDataStore
	{
		/// <summary>
		/// 指定した寿司のトッピング画像を取得
		/// </summary>
		/// <param name="sushiType">寿司の種類</param>
		Sprite GetSushiStateToppingImage(SushiType sushiType);
	}
}
