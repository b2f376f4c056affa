/*
 * Tutorial repository over ITutorialDataStore. Factory.Initialize assigns the data store, so an
 * instance must come from Factory before any call; otherwise the store is null. Every repository
 * built this way shares the one PlayerPrefs-backed singleton.
 */
using CAFU.Core.Domain.Repository;
using JalsaTia.PribeTia.Data.DataStore;
using JalsaTia.PribeTia.Data.Entity;

namespace JalsaTia.PribeTia.Domain.Repository
{
	/// <summary>チュートリアルリポジトリ クラス</summary>
	public class TutorialRepository : IRepository
	{
		/// <summary>チュートリアルデータストア</summary>
		private ITutorialDataStore TutorialDataStore { get; set; }

		/// <summary>
		/// ユドンチュートリアルを見ていることをセーブ
		/// </summary>
		public void SetWatchedUdonTutorial()
		{
			TutorialDataStore.SetWatchedUdonTutorial();
		}

		/// <summary>
		/// ネギチュートリアルを見ていることをセーブ
		/// </summary>
		public void SetWatchedNegiTutorial()
		{
			TutorialDataStore.SetWatchedNegiTutorial();
		}

		public ITutorialEntity GetTutorialEntity()
		{
			// Reads both flags from the store on each call, giving a new snapshot that later Set
			// calls do not alter.
			return new TutorialEntity(TutorialDataStore.GetWatchedUdonTutorial(), TutorialDataStore.GetWatchedNegiTutorial());
		}

		/// <summary>
		/// チュートリアルリポジトリ Factory
		/// </summary>
		public class Factory : DefaultRepositoryFactory<TutorialRepository>
		{
			protected override void Initialize(TutorialRepository instance)
			{
				// The base setup runs before the data store is assigned.
				base.Initialize(instance);
				// チュートリアルDataStore の生成
				instance.TutorialDataStore = DataStoreFactory.Create();
			}
		}
		static class DataStoreFactory
		{
			public static ITutorialDataStore Create()
			{
				// Returns the shared singleton, so state is common to all repositories.
				return Data.DataStore.Preference.TutorialDataStore.Instance;
			}
		}
	}
}
