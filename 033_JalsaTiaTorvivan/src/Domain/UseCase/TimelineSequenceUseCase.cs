/*
 * Steps through every value of an enum as an ordered list of timeline names, keeping the current
 * position in a model. Next and Prev move the index by one and signal observers, and they throw
 * when the move would leave the list. CanNext and CanPrev let callers check first. FinishAnimation
 * only forwards a name to its own subscribers and does not move the index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Torvivan.Domain.Enumerates.Texts;
using JalsaTia.Torvivan.Domain.Model;
using UniRx;

namespace JalsaTia.Torvivan.Domain.UseCase
{
    public class TimelineSequenceUseCase<TEnum> : IUseCase where TEnum : struct
    {
        List<TEnum> TimelineNameList { get; set; }
        TimelineSequenceModel TimelineSequenceModel { get; set; }

        Subject<Unit> OnNext;
        Subject<Unit> OnPrev;
        Subject<TEnum> OnFinishAnimation;

        public class Factory : DefaultUseCaseFactory<TimelineSequenceUseCase<TEnum>>
        {
            protected override void Initialize(TimelineSequenceUseCase<TEnum> instance)
            {
                base.Initialize(instance);
                // Enum.GetValues returns members sorted by their underlying values, so that order
                // is the timeline order. If TEnum is a struct but not an enum, this call throws
                // ArgumentException.
                instance.TimelineNameList = Enum.GetValues(typeof(TEnum)).Cast<TEnum>().ToList();
                instance.TimelineSequenceModel = (new DefaultModelFactory<TimelineSequenceModel>()).Create();
                instance.OnNext = new Subject<Unit>();
                instance.OnPrev = new Subject<Unit>();
                instance.OnFinishAnimation = new Subject<TEnum>();
            }
        }

        public TEnum GetCurrentTimelineName()
        {
            // The model's index is used directly as the list position, so it must start inside the
            // list's range.
            return GetTimelineNameByIndex(GetIndex());
        }

        public TEnum GetLastTimelineName()
        {
            return TimelineNameList.Last();
        }

        private TEnum GetTimelineNameByIndex(int index)
        {
            return TimelineNameList[index];
        }

        private int GetIndex()
        {
            return TimelineSequenceModel.Index;
        }

        private void IncreaseIndex()
        {
            TimelineSequenceModel.Index++;
        }

        private void DecreaseIndex()
        {
            TimelineSequenceModel.Index--;
        }

        public void Next()
        {
            if (CanNext())
            {
                IncreaseIndex();
                // The index is raised before the signal, so subscribers that call
                // GetCurrentTimelineName see the new name.
                OnNext.OnNext(Unit.Default);
            }
            else
            {
                // A move past the last entry throws and leaves the index unchanged, with no
                // clamping or wrap-around.
                throw new IndexOutOfRangeException();
            }
        }

        public void Prev()
        {
            if (CanPrev())
            {
                DecreaseIndex();
                OnPrev.OnNext(Unit.Default);
            }
            else
            {
                throw new IndexOutOfRangeException();
            }
        }

        public void FinishAnimation(TEnum timelineName)
        {
            OnFinishAnimation.OnNext(timelineName);
        }

        public bool CanNext()
        {
            // With four names, Next is allowed only from indices 0 to 2, so the index never goes
            // past 3.
            return GetIndex() < TimelineNameList.Count - 1;
        }

        public bool CanPrev()
        {
            return GetIndex() > 0;
        }

        public IObservable<Unit> OnNextAsObservable()
        {
            return OnNext.AsObservable();
        }

        public IObservable<Unit> OnPrevAsObservable()
        {
            return OnPrev.AsObservable();
        }

        public IObservable<TEnum> OnFinishAnimationAsObservable()
        {
            return OnFinishAnimation.AsObservable();
        }
    }
}
