using CAFU.Core.Data.DataStore;

namespace JalsaTia.Elnotra.Data.DataStore
{
	/// <summary>
	/// スコアのデータストア
	/// </summary>
	public interface IScoreDataStore : IDataStore
	{
		/// <summary>
		/// ベストスコアを取得する
		/// </summary>
		/// <returns>ベストスコア</returns>
		int GetBestScore();

		/// <summary>
		/// ベストスコアをセットする
		/// </summary>
		/// <param name="score">スコア</param>
		void SetBestScore(int score);
	}
}
