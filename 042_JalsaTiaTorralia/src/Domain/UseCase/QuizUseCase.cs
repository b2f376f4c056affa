/*
 * Picks a random quiz that suits a fixed difficulty level and turns it into a quiz model. The
 * factory takes the level through Create(int) and wires the two entity repositories and the
 * translator. GetNewQuiz then filters the quizzes, looks up the matching number-voice pair and
 * translates both.
 */
using System;
using System.Linq;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using ExtraLinq;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Data.Entity;
using JalsaTia.Torralia.Domain.Model;
using JalsaTia.Torralia.Domain.Translator;
using UniRx;

namespace JalsaTia.Torralia.Domain.UseCase {
    public class QuizUseCase : IQuizUseCase {

        public int DifficultyLevel { get; private set; } //レベルは継続してしまう

        private IGenericRepository<NumberVoicePairEntityList> NumberVoiceListRepository { get; set; }
        private IGenericRepository<QuizEntityList> QuizEntityListRepository { get; set; }

        private IQuizModelTranslator QuizModelTranslator { get; set; }

        public class Factory : DefaultUseCaseFactory<QuizUseCase> {
            private int DifficultyLevel;

            protected override void Initialize(QuizUseCase instance) {
                base.Initialize(instance);
                instance.DifficultyLevel = DifficultyLevel;
                instance.NumberVoiceListRepository = new GenericRepository<NumberVoicePairEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.QuizEntityListRepository = new GenericRepository<QuizEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.QuizModelTranslator = new DefaultTranslatorFactory<Translator.QuizModelTranslator>().Create();
                instance.Initialize();
            }

            public override QuizUseCase Create() {
                // The parameterless Create is blocked so that every instance is built with a
                // difficulty level.
                throw new NotImplementedException("Please use other `Create` methods");
            }

            public QuizUseCase Create(int difficultyLevel) {
                // The level is stored on the factory before base.Create so that Initialize can
                // copy it onto the new instance.
                DifficultyLevel = difficultyLevel;
                return base.Create();
            }
        }

        //初期化
        private void Initialize() {
        }

        //リストからクイズをランダムに引いて、(文脈に合わせて、)返す
        public IQuizModel GetNewQuiz() {
            // A quiz qualifies when its inclusive range covers the level. At level 2, an entry
            // with minimum 1 and maximum 3 stays, and one with minimum 3 and maximum 5 is dropped.
            var quizEntity = QuizEntityListRepository.GetEntity().List
                .Where(entity => entity.MinimumDifficultyLevel <= DifficultyLevel && entity.MaximumDifficultyLevel >= DifficultyLevel)
                .Random();

            // The chosen quiz's Answer is the key for the voice pair that the translator combines
            // with the quiz.
            var numberVoiceEntity = NumberVoiceListRepository.GetEntity().GetChildEntity(quizEntity.Answer);

            return QuizModelTranslator.Translate(quizEntity, numberVoiceEntity);
        }
    }
}
