using CAFU.Core.Data.DataStore;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.DataStore
{
	/// <summary>
	/// 寿司名ボイスのデータストア
	/// </summary>
	public interface ISushiNameVoiceDataStore : IDataStore
	{
		/// <summary>
		/// 指定した寿司の名前ボイスを取得
		/// </summary>
		/// <param name="sushiType">寿司の種類</param>
		AudioClip GetSushiNameVoice(SushiType sushiType);
	}
}
