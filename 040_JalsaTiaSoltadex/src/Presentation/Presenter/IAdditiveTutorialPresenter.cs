/*
 * Declares a presenter contract that exposes key-value and routing use cases, a tutorial-end
 * signal, and a call that plays the tutorial hide step.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.KeyValueStore.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using UniRx;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    /// <summary>
    /// 追加チュートリアルのプレゼンター
    /// </summary>
    public interface IAdditiveTutorialPresenter : IPresenter
    {
        IKeyValueUseCase KeyValueUseCase { get; }

        IRoutingUseCase RoutingUseCase { get; }

        /// <summary>
        /// Typed as ISubject, so it can both receive and publish the end signal.
        /// </summary>
        ISubject<Unit> OnEndTutorialAsObservable { get; }

        void PlayTutorialHide();
    }
}
