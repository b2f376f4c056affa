/*
 * Records whether the udon and negi tutorials have been watched, writing flags through the
 * tutorial repository and reading them back through the translator.
 */
using JalsaTia.PribeTia.Domain.Model;
using JalsaTia.PribeTia.Domain.Repository;
using JalsaTia.PribeTia.Domain.Translator;
using UniRx;
using CAFU.Core;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Domain.Repository;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Utility;
using CAFU.Core.Data.Entity;
using CAFU.Core.Data.DataStore;

namespace JalsaTia.PribeTia.Domain.UseCase
{
    public class TutorialUseCase : ISingletonUseCase
    {
        public class Factory : DefaultUseCaseFactory<TutorialUseCase>
        {
            protected override void Initialize (TutorialUseCase instance)
            {
                base.Initialize (instance);
                // Repository and translator are assigned here rather than in a constructor, so the
                // instance must come from this factory before any getter or setter runs.
                instance.TutorialRepository = new TutorialRepository.Factory().Create();
                instance.TutorialTranslator = new TutorialTranslator();
            }
        }

        private TutorialRepository TutorialRepository { get; set; }
        private TutorialTranslator TutorialTranslator { get; set; }

        public void SetWatchedUdonTutorial()
        {
            TutorialRepository.SetWatchedUdonTutorial();
        }

        /// <summary>
        /// Fetches and translates the entity on every call, so the result reflects what the
        /// repository holds now, including a flag just set through SetWatchedUdonTutorial.
        /// </summary>
        public bool GetWatchedUdonTutorial()
        {
            return TutorialTranslator.Translate(TutorialRepository.GetTutorialEntity()).WatchedUdonTutorial;
        }
        
        public void SetWatchedNegiTutorial()
        {
            TutorialRepository.SetWatchedNegiTutorial();
        }

        public bool GetWatchedNegiTutorial()
        {
            return TutorialTranslator.Translate(TutorialRepository.GetTutorialEntity()).WatchedNegiTutorial;
        }
    }
}
