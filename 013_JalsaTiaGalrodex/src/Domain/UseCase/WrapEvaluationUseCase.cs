/*
 * Rates a wrapping time with one to five stars against thresholds loaded from a repository. The
 * factory sets the translator, the repository and a result model, then calls Initialize, which
 * needs the first two already in place to build the threshold model. Evaluate writes its star
 * count into the single result model that GetEvaluationResultModel returns, so each evaluation
 * overwrites the previous one.
 */
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Model;
using JalsaTia.Galrodex.Domain.Translator;

namespace JalsaTia.Galrodex.Domain.UseCase
{
    public class WrapEvaluationUseCase : IUseCase
    {
        WrapEvaluationTranslator WrapEvaluationTranslator { get; set; }
        
        IWrapEvaluationModel WrapEvaluationModel { get; set; }

        IEvaluationResultModel EvaluationResultModel { get; set; }

        IGenericRepository<WrapEvaluationEntityList> WrapEvaluationRepository { get; set; }

        void Initialize()
        {
            WrapEvaluationModel = WrapEvaluationTranslator.Translate(WrapEvaluationRepository.GetEntity());
        }

        public void Evaluate(float time)
        {
            var star = 0;
            // Thresholds are tested from 5 stars downward, bounds are inclusive, and the first
            // threshold the time fits wins. For example, with Star5Seconds at 10 and Star4Seconds
            // at 20, a time of 10 gives 5 stars and 15 gives 4. Any time above Star2Seconds gets 1
            // star, so the starting value of 0 is never stored.
            if (time <= WrapEvaluationModel.Star5Seconds)
            {
                star = 5;
            }
            else if (time <= WrapEvaluationModel.Star4Seconds)
            {
                star = 4;
            }
            else if (time <= WrapEvaluationModel.Star3Seconds)
            {
                star = 3;
            }
            else if (time <= WrapEvaluationModel.Star2Seconds)
            {
                star = 2;
            }
            else
            {
                star = 1;
            }

            EvaluationResultModel.Star = star;
        }

        public IEvaluationResultModel GetEvaluationResultModel()
        {
            return EvaluationResultModel;
        }

        public IWrapEvaluationModel GetEvaluationModel()
        {
            return WrapEvaluationModel;
        }


        public class Factory : DefaultUseCaseFactory<WrapEvaluationUseCase>
        {
            protected override void Initialize(WrapEvaluationUseCase instance)
            {
                base.Initialize(instance);

                instance.WrapEvaluationTranslator = new DefaultTranslatorFactory<WrapEvaluationTranslator>().Create();
                instance.WrapEvaluationRepository = new GenericRepository<WrapEvaluationEntityList>.Factory().Create();
                instance.EvaluationResultModel = new DefaultModelFactory<EvaluationResultModel>().Create();

                instance.Initialize();
            }
        }
    }
}
