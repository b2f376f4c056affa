/*
 * Declares reactive scroll state for a pavilion view: current and next positions as observable
 * floats, plus the active scroll mode.
 */
namespace JalsaTia.Top.Domain.Model
{
    using JalsaTia.Top.Application.Enumerate;

    using UniRx;

    using CAFU.Core.Domain.Model;

    public interface IPavilionScrollStateModel : IModel
    {
        FloatReactiveProperty CurrentScrollPosition { get; }

        FloatReactiveProperty NextScrollPosition { get; }

        ReactiveProperty<PavilionScrollMode> PavilionScrollMode { get; }
    }
}
