/*
 * Presents the wipe scene, which has only an analytics name and a single transition into the
 * TransmissionGas scene.
 */
namespace JalsaTia.Renbevia.Presentation.Presenter
{
    using Common.Transition.Domain.UseCase;
    using Application.Enumerates;
    using CAFU.Core.Presentation.Presenter;
    using CAFU.Core.Utility;

    public class WipePresenter : IPresenter, IAnalyticsPresenter
    {
        public class Factory : DefaultPresenterFactory<WipePresenter>
        {
            protected override void Initialize(WipePresenter instance)
            {
                base.Initialize(instance);
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }

        ITransitionUseCase TransitionUseCase { get; set; }

        public string AnalyticsSceneName => "wipe";

        public void TransitionToNextScene()
        {
            // The target is TransmissionGas, a scene name distinct from TransportGas.
            TransitionUseCase.Transition(SceneName.TransmissionGas.GetFullQualifiedSceneName());
        }
    }
}
