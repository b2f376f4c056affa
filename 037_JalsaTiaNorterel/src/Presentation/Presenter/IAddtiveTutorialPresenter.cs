/*
 * Contract for a tutorial presenter: key-value and routing use cases, a stream that signals the
 * tutorial's end, and NextScene to move on.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.KeyValueStore.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using UniRx;
namespace JalsaTia.Norterel.Presentation.Presenter
{
    public interface IAddtiveTutorialPresenter : IPresenter
    {
        IKeyValueUseCase KeyValueUseCase { get; }
        IRoutingUseCase RoutingUseCase { get; }
        System.IObservable<Unit> OnEndTutorialAsObservable { get; }

        void NextScene();
    }
}
