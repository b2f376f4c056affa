/*
 * Keeps the current score in memory only, in an observable score model that can be reset, set,
 * added to, read and observed. Nothing is persisted. The nested Factory creates the model, and
 * every method needs it.
 */
using System;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Evreto.Domain.Model;
using UniRx;

namespace JalsaTia.Evreto.Domain.UseCase
{
    public class LocalScoreUseCase
        : ILocalScoreUseCase
    {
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
            // Adds through the same property that OnChangeScoreAsObservable exposes; a negative
            // argument lowers the score, e.g. 30 plus -10 gives 20.
            ScoreModel.Score.Value += score;
        }

        public int GetScore()
        {
            return ScoreModel.Score.Value;
        }

        public IObservable<int> OnChangeScoreAsObservable()
        {
            return ScoreModel.Score.AsObservable();
        }

        public class Factory : DefaultUseCaseFactory<LocalScoreUseCase>
        {
            protected override void Initialize(LocalScoreUseCase instance)
            {
                instance.ScoreModel = new DefaultModelFactory<ScoreModel>().Create();
            }
        }
    }
}
