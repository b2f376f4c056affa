/*
 * Records and reads whether the tutorial has been watched. Storage is left to TutorialRepository,
 * and the stored entity is turned into a model through TutorialTranslator before its flag is
 * returned.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Elnotra.Domain.Repository;
using JalsaTia.Elnotra.Domain.Translator;

namespace JalsaTia.Elnotra.Domain.UseCase
{
    /// <summary>
    /// チュートリアルで使用するユースケース.
    /// Singletonのインスタンスは使用するまではインスタンスを生成しないので、オブジェクトのスコープをManagerクラスで管理しています。
    /// </summary>
    public class TutorialUseCase : ISingletonUseCase
    {
        public void SetWatchedTutorial()
        {
            TutorialRepository.SetWatchedTutorial();
        }

        public bool GetWatchedTutorial()
        {
            // The entity is fetched and translated again on every call rather than cached here.
            return TutorialTranslator.Translate(TutorialRepository.GetTutorialEntity()).WatchedTutorial;
        }

        private TutorialRepository TutorialRepository { get; set; }

        private TutorialTranslator TutorialTranslator { get; set; }

        public class Factory : DefaultUseCaseFactory<TutorialUseCase>
        {
            protected override void Initialize(TutorialUseCase instance)
            {
                base.Initialize(instance);
                // Both dependencies are only set here, so an instance not created through this
                // Factory has null members.
                instance.TutorialRepository = new TutorialRepository.Factory().Create();
                instance.TutorialTranslator = new TutorialTranslator();
            }
        }
    }
}
