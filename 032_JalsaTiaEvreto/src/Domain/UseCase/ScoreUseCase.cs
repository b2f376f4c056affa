/*
 * Keeps the current score in memory and the highest score in persistent storage. The current score
 * lives in an observable score model. The highest score is loaded once, when the Factory's
 * Initialize translates the stored entity into a model, and is written back through the entity
 * translator by SetHighestScore and SaveNewRecord. IsNewRecord and IsFirstPlay compare against
 * that loaded value, so they must be checked before SaveNewRecord replaces it.
 */
using System;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using Data.DataStore;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Domain.Translator;
using UniRx;

namespace JalsaTia.Evreto.Domain.UseCase
{
    public class ScoreUseCase
        : IScoreUseCase
    {
        private HighestScoreDataStore HighestScoreDataStore { get; set; }
        private HighestScoreModelTranslator HighestScoreModelTranslator { get; set; }
        private HighestScoreEntityTranslator HighestScoreEntityTranslator { get; set; }
        
        private IHighestScoreModel HighestScoreModel { get; set; }
        private IScoreModel ScoreModel { get; set; }

        public void ResetScore()
        {
            ScoreModel.Score.Value = 0;
        }

        public void SetScore(int score)
        {
            ScoreModel.Score.Value = score;
        }

        public void AddScore(int score)
        {
            ScoreModel.Score.Value += score;
        }

        public int GetScore()
        {
            return ScoreModel.Score.Value;
        }

        public void SetHighestScore(int score)
        {
            // Sets the value without comparing, so a lower score overwrites a higher one; the
            // comparison is left to IsNewRecord.
            HighestScoreModel.Score = score;
            HighestScoreDataStore.Save(HighestScoreEntityTranslator.Translate(HighestScoreModel));
        }

        public int GetHighestScore()
        {
            return HighestScoreModel.Score;
        }

        public bool IsNewRecord()
        {
            // Strictly greater, so tying is not a record: a score of 120 against a highest score
            // of 120 returns false.
            return GetScore() > GetHighestScore();
        }

        public bool IsFirstPlay()
        {
            // A stored highest score of exactly 0 counts as a first play, even after a saved game
            // that scored 0.
            return GetHighestScore() == 0;
        }

        public void SaveNewRecord()
        {
            // Copies the current score into the highest score. After this, IsNewRecord returns
            // false until the score rises again.
            SetHighestScore(GetScore());
            HighestScoreDataStore.Save(HighestScoreEntityTranslator.Translate(HighestScoreModel));
        }

        public IObservable<int> OnChangeScoreAsObservable()
        {
            return ScoreModel.Score.AsObservable();
        }

        public class Factory : DefaultUseCaseFactory<ScoreUseCase>
        {
            protected override void Initialize(ScoreUseCase instance)
            {
                instance.ScoreModel = new DefaultModelFactory<ScoreModel>().Create();
                instance.HighestScoreEntityTranslator = new HighestScoreEntityTranslator();
                instance.HighestScoreModelTranslator = new HighestScoreModelTranslator();
                instance.HighestScoreDataStore = new HighestScoreDataStore.Factory().Create();

                // Runs last because Initialize reads through the data store and model translator
                // assigned above.
                instance.Initialize();
            }
        }

        private void Initialize()
        {
            HighestScoreModel = HighestScoreModelTranslator.Translate(HighestScoreDataStore.Load());
        }
    }
}
