using CAFU.Core.Data.DataStore;
using JalsaTia.Elnotra.Domain.Enumerates;

namespace JalsaTia.Elnotra.Data.DataStore
{
	/// <summary>
	/// 寿司食べれる可否のデータストア
	/// </summary>
	public interface ISushiEatableDataStore : IDataStore
	{
		/// <summary>
		/// 指定した寿司が食べられるかを取得する
		/// </summary>
		/// <param name="sushiType">寿司の種類</param>
		/// <returns>寿司が食べられるか</returns>
		bool GetSushiEatable(SushiType sushiType);
	}
}
