/*
 * Shared scroll state for the pavilion banners: the current and next positions start at 0 and the
 * mode starts at None, and each can be observed for changes.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Top.Application.Enumerate;
using UniRx;

namespace JalsaTia.Top.Domain.Model
{
    public class PavilionScrollStateModel : IPavilionScrollStateModel 
    {
        public FloatReactiveProperty CurrentScrollPosition { get; } = new FloatReactiveProperty();
        public FloatReactiveProperty NextScrollPosition { get; } = new FloatReactiveProperty();
        public ReactiveProperty<PavilionScrollMode> PavilionScrollMode { get; } = new ReactiveProperty<PavilionScrollMode>(Application.Enumerate.PavilionScrollMode.None);
    }
}
