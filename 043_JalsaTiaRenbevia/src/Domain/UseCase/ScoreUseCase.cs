/*
 * Keeps the current score in a reactive property and compares it with a highest score that is
 * loaded from a data store at initialization. The class implements ISingletonUseCase. Its factory
 * creates the store, both translators and the score property, then calls Initialize to load and
 * translate the saved record. SaveNewRecord copies the current score into the loaded model and
 * writes it back through the entity translator. It does not check IsNewRecord, so callers decide
 * when a score counts as a record.
 */
using UniRx;
using JalsaTia.Renbevia.Data.DataStore;
using JalsaTia.Renbevia.Domain.Model;
using JalsaTia.Renbevia.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using System;

namespace JalsaTia.Renbevia.Domain.UseCase
{
    public class ScoreUseCase : IScoreUseCase, ISingletonUseCase
    {
        public class Factory : DefaultUseCaseFactory<ScoreUseCase>
        {
            protected override void Initialize(ScoreUseCase instance)
            {
                base.Initialize(instance);
                instance.HighestScoreDataStore = new HighestScoreDataStore.Factory().Create();
                instance.HighestScoreEntityTranslator = new HighestScoreEntityTranslator();
                instance.HighestScoreModelTranslator = new HighestScoreModelTranslator();
                instance.Score = new ReactiveProperty<int>();
                
                instance.Initialize();
            }
        }
        private HighestScoreDataStore HighestScoreDataStore { get; set; }
        private HighestScoreEntityTranslator HighestScoreEntityTranslator { get; set; }
        private HighestScoreModelTranslator HighestScoreModelTranslator { get; set; }
        private IHighestScoreModel HighestScoreModel { get; set; }
        private ReactiveProperty<int> Score { get; set; }

        private void Initialize()
        {
            HighestScoreModel = HighestScoreModelTranslator.Translate(HighestScoreDataStore.Load());
        }

        public void AddScore(int score)
        {
            // Adds to the running score; a negative argument lowers it. Each change reaches
            // subscribers of OnChangeScoreAsObservable.
            Score.Value += score;
        }

        public int GetHighestScore()
        {
            return HighestScoreModel.Score;
        }

        public int GetScore()
        {
            return Score.Value;
        }

        public bool IsNewRecord()
        {
            // The comparison is strict, so tying the saved record is not a new record.
            return GetScore() > GetHighestScore();
        }

        public IObservable<int> OnChangeScoreAsObservable()
        {
            return Score.AsObservable();
        }

        public void ResetScore()
        {
            Score.Value = 0;
        }

        public void SaveNewRecord()
        {
           // The in-memory model is updated before saving, so GetHighestScore returns the new
           // record without another load.
           HighestScoreModel.Score = GetScore();
            HighestScoreDataStore.Save(HighestScoreEntityTranslator.Translate(HighestScoreModel));
        }

        public void SetScore(int score)
        {
            Score.Value = score;
        }

        public bool IsFirstPlay()
        {
            // A saved highest score of 0 counts as first play, even if earlier games ended with 0
            // points.
            return GetHighestScore() == 0;
        }
    }
}
