/*
 * Presenter contract that gives access to a key-value use case and signals the end of the
 * tutorial.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.KeyValueStore.Domain.UseCase;
using UniRx;

namespace JalsaTia.Galrodex.Presentation.Presenter
{
    public interface IAdditiveTutorialPresenter : IPresenter
    {
        IKeyValueUseCase KeyValueUseCase { get; }
        /// <summary>
        /// Unit carries no data, so subscribers learn only that the tutorial ended.
        /// </summary>
        System.IObservable<Unit> OnEndTutorialAsObservable { get; }
    }
}
