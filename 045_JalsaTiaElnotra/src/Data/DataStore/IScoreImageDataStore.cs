using CAFU.Core.Data.DataStore;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.DataStore
{
	/// <summary>
	/// スコア画像のデータストア
	/// </summary>
	public interface IScoreImageDataStore : IDataStore
	{
		/// <summary>
		/// 指定した数字の画像を獲得する
		/// </summary>
		/// <param name="number">数字</param>
		Sprite GetNumberImage(int number);
	}
}
