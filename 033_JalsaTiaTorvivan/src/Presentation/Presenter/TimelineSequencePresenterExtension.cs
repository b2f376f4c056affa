/*
 * Extension methods that give any ITimelineSequencePresenter its sequence operations by forwarding
 * each call to the presenter's TimelineSequenceUseCase. They keep no state of their own. The
 * current and last timeline names, the moves, the move guards and the three notification streams
 * all come from the use case, so a presenter whose TimelineSequenceUseCase is null fails on any of
 * these calls. The struct constraint fits the enum-typed timeline names that the presenters use.
 */
using System;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Domain.UseCase;
using UniRx;

namespace JalsaTia.Torvivan.Presentation.Presenter
{
    /// <summary>
    /// Presenters call these through this; for example, GetCurrentPlayableDirector combines
    /// GetCurrentTimelineName with the director lookup.
    /// </summary>
    public static class TimelineSequencePresenterExtension
    {
        /// <summary> [Presentation層用拡張メソッド] 現在のTimelineName </summary>
        public static TEnum GetCurrentTimelineName<TEnum>(this ITimelineSequencePresenter<TEnum> presenter) where TEnum : struct
        {
            return presenter.TimelineSequenceUseCase.GetCurrentTimelineName();
        }
        
        /// <summary> [Presentation層用拡張メソッド] 最後のTimelineName </summary>
        public static TEnum GetLastTimelineName<TEnum>(this ITimelineSequencePresenter<TEnum> presenter) where TEnum : struct
        {
            return presenter.TimelineSequenceUseCase.GetLastTimelineName();
        }

        /// <summary> [Presentation層用拡張メソッド] 次へ </summary>
        public static void Next<TEnum>(this ITimelineSequencePresenter<TEnum> presenter) where TEnum : struct
        {
            // This wrapper does not call CanNext first, so whether a move past the end is ignored
            // or fails is decided in the use case.
            presenter.TimelineSequenceUseCase.Next();
        }
        
        /// <summary> [Presentation層用拡張メソッド] 前へ </summary>
        public static void Prev<TEnum>(this ITimelineSequencePresenter<TEnum> presenter) where TEnum : struct
        {
            // As with Next, CanPrev is a separate query that callers can check before moving back.
            presenter.TimelineSequenceUseCase.Prev();
        }
        
        /// <summary> [Presentation層用拡張メソッド] 次へ行けるかどうか </summary>
        public static bool CanNext<TEnum>(this ITimelineSequencePresenter<TEnum> presenter) where TEnum : struct
        {
            return presenter.TimelineSequenceUseCase.CanNext();
        }

        /// <summary> [Presentation層用拡張メソッド] 前へ行けるかどうか </summary>
        public static bool CanPrev<TEnum>(this ITimelineSequencePresenter<TEnum> presenter) where TEnum : struct
        {
            return presenter.TimelineSequenceUseCase.CanPrev();
        }

        /// <summary> [Presentation層用拡張メソッド] tapした回数を消化 </summary>
        public static void FinishAnimation<TEnum>(this ITimelineSequencePresenter<TEnum> presenter, TEnum timelineName) where TEnum : struct
        {
            // The given timeline name is passed to the use case unchanged.
            presenter.TimelineSequenceUseCase.FinishAnimation(timelineName);
        }
        
        /// <summary>[Presentation層用拡張メソッド] 次ボタンがタップされた時に通知する</summary>
        public static IObservable<Unit> OnNextAsObservable<TEnum>(this ITimelineSequencePresenter<TEnum> presenter) where TEnum : struct
        {
            return presenter.TimelineSequenceUseCase.OnNextAsObservable();
        }
        
        /// <summary>[Presentation層用拡張メソッド] 前ボタンがタップされた時に通知する</summary>
        public static IObservable<Unit> OnPrevAsObservable<TEnum>(this ITimelineSequencePresenter<TEnum> presenter) where TEnum : struct
        {
            return presenter.TimelineSequenceUseCase.OnPrevAsObservable();
        }
        
        /// <summary>[Presentation層用拡張メソッド] checkListWithTimelineのアニメーションが終わった時に通知する</summary>
        public static IObservable<TEnum> OnFinishAnimationAsObservable<TEnum>(this ITimelineSequencePresenter<TEnum> presenter) where TEnum : struct
        {
            // The Next and Prev streams carry Unit, but this one emits a timeline name typed as
            // TEnum.
            return presenter.TimelineSequenceUseCase.OnFinishAnimationAsObservable();
        }
    }
}
