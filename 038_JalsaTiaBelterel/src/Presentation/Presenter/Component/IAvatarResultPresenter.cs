/*
 * Declares the result-screen avatar presenter, which exposes subjects that callers can push effect
 * drag-begin and drag events into.
 */
using UnityEngine.EventSystems;
using UniRx;

namespace JalsaTia.Belterel.Presentation.Presenter.Component
{
    public interface IAvatarResultPresenter : IAvatarPresenter
    {
        Subject<PointerEventData> OnBeginDragEffectsSubject { get; }
        Subject<PointerEventData> OnDragEffectsSubject { get; }
    }
}
