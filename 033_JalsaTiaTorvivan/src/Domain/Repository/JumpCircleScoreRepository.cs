/*
 * Wraps the score data store. GetScoreEntity reads the best score into a new ScoreEntity, and
 * SetBestScore writes its argument through as given, with no comparison against the stored value.
 * The store is set only by the nested Factory.
 */
using CAFU.Core.Domain.Repository;
using JalsaTia.Torvivan.Data.DataStore.Preference.JumpCircle;
using JalsaTia.Torvivan.Data.Entity;

namespace JalsaTia.Torvivan.Domain.Repository
{
    public class JumpCircleScoreRepository : IRepository
    {
        IScoreDataStore ScoreDataStore
        {
            get;
            set;
        }

        public IScoreEntity GetScoreEntity()
        {
            return new ScoreEntity(this.ScoreDataStore.GetBestScore());
        }

        /// <summary>
        /// Stores the value as given, even if it is lower than the current best, so callers must
        /// decide whether a score is a new record.
        /// </summary>
        public void SetBestScore(int bestSctore)
        {
            this.ScoreDataStore.SetBestScore(bestSctore);
        }

        public class Factory : DefaultRepositoryFactory<JumpCircleScoreRepository>
        {
            protected override void Initialize(JumpCircleScoreRepository instance)
            {
                base.Initialize(instance);
                instance.ScoreDataStore = JalsaTia.Torvivan.Data.DataStore.Preference.JumpCircle.ScoreDataStore.Instance;
            }
        }
    }
}
