/*
 * Declares the avatar presenter for the base-make step. It is also a timeline presenter keyed by
 * the BaseMake timeline name and the BaseMake timeline entity, and it exposes the drag-apply use
 * case plus begin and end drag signals.
 */
using CAFU.Timeline.Presentation.Presenter;
using System;
using UniRx;
using JalsaTia.Belterel.Domain.UseCase;
using JalsaTia.Belterel.Data.Entity;

namespace JalsaTia.Belterel.Presentation.Presenter.Component
{
    using static Application.Enumerate.TimelineName;

    public interface IAvatarBaseMakePresenter : IAvatarPresenter, ITimelinePresenter<BaseMake, TimelineEntity.BaseMake>
    {
        IDragApplyBaseMakeUseCase DragApplyBaseMakeUseCase { get; }

        IObservable<Unit> OnBeginDragAsObservable();
        IObservable<Unit> OnEndDragAsObservable();
    }
}
