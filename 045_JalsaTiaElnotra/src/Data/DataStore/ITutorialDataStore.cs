using CAFU.Core.Data.DataStore;

namespace JalsaTia.Elnotra.Data.DataStore
{
	/// <summary>
	/// チュートリアルの説明を見たかどうかのデータストア
	/// </summary>
	public interface ITutorialDataStore : IDataStore
	{
		/// <summary>
		/// チュートリアル鑑賞済みをセットする
		/// </summary>
		void SetWatchedTutorial();
		
		/// <summary>
		/// チュートリアルの説明を見たかどうかを取得する
		/// </summary>
		/// <returns>チュートリアルの説明を見たかどうか</returns>
		bool GetWatchedTutorial();
	}
}
