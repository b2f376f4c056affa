/*
 * Reads and writes the best score through a preference data store, and pairs a score with digit
 * images from a scene image store. Initialize must set both stores before use. GetScoreEntity
 * splits the score into a tens digit and a units digit and looks up one image for each.
 * SetScoreEntity stores only the numeric score.
 */
using CAFU.Core.Domain.Repository;
using JetBrains.Annotations;
using JalsaTia.Elnotra.Data.DataStore;
using JalsaTia.Elnotra.Data.DataStore.Preference;
using JalsaTia.Elnotra.Data.DataStore.Scene;
using JalsaTia.Elnotra.Data.Entity;

namespace JalsaTia.Elnotra.Domain.Repository
{
    public class ScoreRepository : IRepository
    {
        public class Factory : DefaultRepositoryFactory<ScoreRepository>
        {
            protected override void Initialize([NotNull] ScoreRepository instance)
            {
                base.Initialize(instance);

                // DataStore取得
                instance.ScoreDataStore = DataStoreFactory.CreateScore();
                instance.ScoreImageDataStore = DataStoreFactory.CreateScoreImage();
            }
        }

        /// <summary>
        /// -1 acts as the "not given" marker. Passing -1 explicitly also loads the best score
        /// instead of using -1.
        /// </summary>
        public IScoreEntity GetScoreEntity(int score = -1)
        {
            // 現在のスコアが指定されていなければ最高得点を読み込む
            if (score == -1)
            {
                // Replaces the marker with the stored best score, so the digit split below always
                // works on a real stored or given value.
                score = ScoreDataStore.GetBestScore();
            }

            // Splits the score by integer division and remainder. For example, 47 gives digit2
            // from GetNumberImage(4) and digit1 from GetNumberImage(7). A score of 5 gives
            // GetNumberImage(0) for digit2.
            return new ScoreEntity(
                    score: score
                  , digit2: ScoreImageDataStore.GetNumberImage(score / 10)
                  , digit1: ScoreImageDataStore.GetNumberImage(score % 10)
            );
        }

        /// <summary>
        /// Writes entity.Score through SetBestScore as it is. This method does not compare it with
        /// the stored value, and the digit images are not saved.
        /// </summary>
        public void SetScoreEntity(IScoreEntity entity)
        {
            ScoreDataStore.SetBestScore(entity.Score);
        }

        [NotNull]
        private IScoreDataStore ScoreDataStore { get; set; }

        [NotNull]
        private IScoreImageDataStore ScoreImageDataStore { get; set; }

        private static class DataStoreFactory
        {
            [NotNull]
            [Pure]
            public static IScoreDataStore CreateScore()
            {
                return Data.DataStore.Preference.ScoreDataStore.Instance;
            }

            [NotNull]
            [Pure]
            public static IScoreImageDataStore CreateScoreImage()
            {
                return Data.DataStore.Scene.ScoreImageDataStore.Instance;
            }
        }
    }
}
