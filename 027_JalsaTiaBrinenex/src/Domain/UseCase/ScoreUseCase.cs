/*
 * Owns one score model and exposes the model, its current integer value, and a reset to zero. The
 * factory creates only the score model, and nothing in this class ever raises the score.
 */
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Model;

namespace JalsaTia.Brinenex.Domain.UseCase
{
    public class ScoreUseCase : ISingletonUseCase
    {
        public class Factory : DefaultUseCaseFactory<ScoreUseCase>
        {
            protected override void Initialize(ScoreUseCase instance)
            {
                base.Initialize(instance);

                instance.ScoreModel = new DefaultModelFactory<ScoreModel>().Create();
            }
        }

        private GenericRepository<DigitList> DigitListRepository { get; set; }
        private ScoreModel ScoreModel { get; set; }

        public IScoreModel GetScoreModel()
        {
            return ScoreModel;
        }

        public int GetScore()
        {
            return ScoreModel.Score.Value;
        }

        public void Clear()
        {
            // The reset is written through Score.Value, so the same model instance that
            // GetScoreModel hands out also shows 0.
            ScoreModel.Score.Value = 0;
        }
    }
}
