using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.UseCase;

namespace JalsaTia.SolnoNex.Presentation.Presenter
{
    /// <summary>
    /// Presenter of Practice
    /// </summary>
    public class PracticePresenter : IMusicPresenter<MusicName>
    {
        /// <summary>
        /// Getter and Setter of UseCase of PlayMode
        /// </summary>
        private IPlayModeUseCase PlayModeUseCase { get; set; }

        /// <summary>
        /// Getter of UseCase of MusicUseCase
        /// </summary>
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        /// <summary>
        /// Getter and Setter of UseCase of Transition
        /// </summary>
        private TransitionUseCase TransitionUseCase { get; set; }

        /// <summary>
        /// Called at clicking ButtonBack
        /// </summary>
        public void OnButtonBackClick()
        {
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Called at clicking ButtonPourLorvora
        /// </summary>
        public void OnButtonPourLorvoraClick()
        {
            TransitionUseCase.Transition(SceneName.PourLorvora.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Called at clicking ButtonPourMilk
        /// </summary>
        public void OnButtonPourMilkClick()
        {
            TransitionUseCase.Transition(SceneName.PourMilk.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Called at clicking ButtonDropFruit
        /// </summary>
        public void OnButtonDropFruitClick()
        {
            TransitionUseCase.Transition(SceneName.DropFruit.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Initialize
        /// </summary>
        private void Initialize()
        {
            // Clearing these cached use cases drops any state left from a previous play, so a step
            // opened from practice starts fresh instead of continuing an old order or evaluation.
            Factory<EvaluationUseCase>.Destroy();
            Factory<FamilyUseCase>.Destroy();
            Factory<OrderUseCase>.Destroy();
            Factory<ProgressStateUseCase>.Destroy();

            // Set after the destroys so the steps reached from this menu see practice mode, not
            // the mode of an earlier session.
            PlayModeUseCase.SetPracticeMode();
        }

        /// <summary>
        /// Factory of PracticePresenter
        /// </summary>
        public class Factory : DefaultPresenterFactory<PracticePresenter>
        {
            // Called at initializing
            protected override void Initialize(PracticePresenter instance)
            {
                base.Initialize(instance);

                // Initialize instance
                instance.PlayModeUseCase = new PlayModeUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();

                // Runs last because it calls the play mode use case assigned above.
                instance.Initialize();
            }
        }
    }
}
