/*
 * Tracks the player's score model through ScoreRepository. The factory loads an initial model, and
 * SetScoreModel saves a new score and then reloads the model, raising flags for any set score and
 * for a higher one.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Elnotra.Domain.Model;
using JalsaTia.Elnotra.Domain.Repository;
using JalsaTia.Elnotra.Domain.Translator;
using UnityEngine;

namespace JalsaTia.Elnotra.Domain.UseCase
{
    public class ScoreUseCase : ISingletonUseCase
    {
        #region プロパティ
        
        private ScoreRepository ScoreRepository { get; set; }

        private ScoreTranslator ScoreTranslator { get; set; }
        
        private IScoreModel ScoreModel { get; set; }

        private bool Updated { get; set; }
        
        private bool Locked { get; set; }

        #endregion

        public IScoreModel GetScoreModel()
        {
            return ScoreModel;
        }

        public void SetScoreModel(int score)
        {
            // Set on every call and never cleared in this class, so LockedScore reports whether
            // any score has been set.
            Locked = true;
            
            // Updated is set only when a non-zero earlier score is beaten: 120 then 150 sets it,
            // but 0 then 150 does not. Nothing here clears it.
            if (ScoreModel.Score != 0 && ScoreModel.Score < score)
            {
                Updated = true;
            }
            
            ScoreModel.Score = score;
            ScoreRepository.SetScoreEntity(ScoreTranslator.Translate(ScoreModel));
            // The model is rebuilt from the repository after saving, not kept as it was written.
            ScoreModel = ScoreTranslator.Translate(ScoreRepository.GetScoreEntity(score));
        }

        public bool UpdatedScore()
        {
            return Updated;
        }

        public bool LockedScore()
        {
            return Locked;
        }

        #region Factory

        public class Factory : DefaultUseCaseFactory<ScoreUseCase>
        {
            protected override void Initialize(ScoreUseCase instance)
            {
                base.Initialize(instance);
                instance.ScoreRepository = new ScoreRepository.Factory().Create();
                instance.ScoreTranslator = new ScoreTranslator();
                instance.ScoreModel = instance.ScoreTranslator.Translate(instance.ScoreRepository.GetScoreEntity(-1));
            }
        }

        #endregion
    }
}
