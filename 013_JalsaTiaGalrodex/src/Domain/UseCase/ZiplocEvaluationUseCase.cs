/*
 * Rates a counted number on a 1-to-5 star scale against count thresholds loaded from the
 * repository and writes the result into one result model. The Factory sets the translator,
 * repository and result model before Initialize loads the thresholds. GetEvaluationResultModel
 * always returns that same object, so a reference taken earlier shows the star from the latest
 * Evaluate call.
 */
using CAFU.Core;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Model;
using JalsaTia.Galrodex.Domain.Translator;
using UniRx;
using UnityEngine;

namespace JalsaTia.Galrodex.Domain.UseCase {

  public class ZiplocEvaluationUseCase : IUseCase {

    public ZiplocEvaluationUseCase() { }

    private EvaluationResultModel EvaluationResultModel { get; set; }

    private ZiplocEvaluationTranslator ZiplocEvaluationTranslator { get; set; }

    private IZiplocEvaluationModel ZiplocEvaluationModel { get; set; }

    private IGenericRepository<ZiplocEvaluationEntityList> ZiplocEvaluationRepository { get; set; }

    private void Initialize() {
      ZiplocEvaluationModel = ZiplocEvaluationTranslator.Translate(ZiplocEvaluationRepository.GetEntity());
    }

    public void Evaluate(int count) {
      int evaluation = 1;
      // Each threshold is an exclusive upper bound, tested from low to high. With Star2Count 3,
      // Star3Count 5, Star4Count 8 and Star5Count 12, a count of 5 fails the first two tests and
      // yields 3 stars, and 12 or more yields 5.
      if (count < ZiplocEvaluationModel.Star2Count) {
        evaluation = 1;
      } else if (count < ZiplocEvaluationModel.Star3Count) {
        evaluation = 2;
      } else if (count < ZiplocEvaluationModel.Star4Count) {
        evaluation = 3;
      } else if (count < ZiplocEvaluationModel.Star5Count) {
        evaluation = 4;
      } else {
        evaluation = 5;
      }

      EvaluationResultModel.Star = evaluation;
    }

    public IEvaluationResultModel GetEvaluationResultModel() {
      return EvaluationResultModel;
    }

    public class Factory : DefaultUseCaseFactory<ZiplocEvaluationUseCase> {

      protected override void Initialize(ZiplocEvaluationUseCase instance) {
        base.Initialize(instance);

        instance.ZiplocEvaluationTranslator = new DefaultTranslatorFactory<ZiplocEvaluationTranslator>().Create();

        instance.ZiplocEvaluationRepository = new GenericRepository<ZiplocEvaluationEntityList>.Factory().Create();

        instance.EvaluationResultModel = new DefaultModelFactory<EvaluationResultModel>().Create();

        instance.Initialize();
      }

    }

  }

}
