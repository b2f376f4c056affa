/*
 * Tracks whether the tutorial has been watched, keeping the flag under the key "Tutorial" through
 * a StoreUseCase with the tutorial translators. Both HasWatched and SaveAsWatched read
 * StoreUseCase.Model, so they reflect whatever Load last brought in.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.KeyValueStore.Domain.Repository;
using CAFU.StoreModel.Domain.UseCase;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.Translator;

namespace JalsaTia.Solbevio.Domain.UseCase
{
	/// <summary>
	/// チュートリアルユースケース.
	/// </summary>
	public class TutorialUseCase : ITutorialUseCase, IUseCase
	{
		public const string KvsKey = "Tutorial";

		public TutorialModel Model => StoreUseCase.Model;

		public TutorialUseCase(IKeyValueRepository repository)
		{
			StoreUseCase = new StoreUseCase<TutorialModel, TutorialEntity, TutorialModelTranslator, TutorialEntityTranslator>(repository, KvsKey);
		}

		/// <summary>
		/// storeﾏｫﾇﾞﾙﾕｰｽｹｰｽ.
		/// </summary>
		IStoreUseCase<TutorialModel> StoreUseCase { get; set; }

		/// <summary>
		/// 見せたかどうか.
		/// </summary>
		/// <returns><c>true</c>, if was watched, <c>false</c> otherwise.</returns>
		public bool HasWatched()
		{
			// Reads the cached model only and does not reload from the repository.
			return StoreUseCase.Model.Watched;
		}

		/// <summary>
		/// 読み込む.
		/// </summary>
		public void Load()
		{
			StoreUseCase.Load();
		}

		/// <summary>
		/// 見たとして保存する.
		/// </summary>
		public void SaveAsWatched()
		{
			// The guard skips the write when the flag is already set, so repeated calls write to
			// the repository at most once.
			if (!StoreUseCase.Model.Watched)
			{
				StoreUseCase.Model.Watched = true;
				StoreUseCase.Save();
			}
		}
	}
}
