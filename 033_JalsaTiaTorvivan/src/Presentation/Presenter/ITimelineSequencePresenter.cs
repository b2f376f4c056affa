/*
 * Presenter contract that exposes a TimelineSequenceUseCase over the enum TEnum. TEnum is
 * constrained only to struct, not to enums.
 */
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Torvivan.Domain.UseCase;

namespace JalsaTia.Torvivan.Presentation.Presenter
{
    public interface ITimelineSequencePresenter<TEnum> : IPresenter
        where TEnum : struct
    {
        TimelineSequenceUseCase<TEnum> TimelineSequenceUseCase { get; }
    }
}
