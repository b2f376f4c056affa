/*
 * Presenter contract that exposes a settable key-value use case for storing difficulty.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.KeyValueStore.Domain.UseCase;

namespace JalsaTia.Torvivan.Presentation.Presenter.Common
{
    public interface IDifficultyKvsAccessible : IPresenter
    {
        IKeyValueUseCase DifficultyKeyValueUseCase { get; set; }
    }
}
