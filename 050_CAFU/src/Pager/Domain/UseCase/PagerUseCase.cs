/*
 * Moves an offset by perPage within limit and publishes the offset and the next and previous flags
 * as observables. Factory.Create(offset, perPage, limit) must be used to set all three values.
 */
using System;
using CAFU.Core.Domain.UseCase;
using UniRx;

namespace CAFU.Pager.Domain.UseCase
{
    /// <summary>Pages through limit items perPage at a time; the offset is the first item of the page shown.</summary>
    public class PagerUseCase : IPagerUseCase
    {
        private readonly ReactiveProperty<int> offset = new ReactiveProperty<int>();

        private int perPage;

        private int limit;

        public IObservable<int> OffsetAsObservable => offset;

        /// <summary>
        /// The flags are worked out from the offset each time it changes. For example, with perPage
        /// 10 and limit 25, the flag is true at offsets 0 and 10 and false at 20.
        /// </summary>
        public IObservable<bool> HasNextPageAsObservable => offset.Select(it => it + perPage < limit);

        public IObservable<bool> HasPreviousPageAsObservable => offset.Select(it => it > 0);

        public void Next()
        {
            // This leaves the offset unchanged when no further page starts below limit, so it
            // never goes to limit or beyond.
            if (offset.Value + perPage < limit) offset.Value += perPage;
        }

        public void Previous()
        {
            // The offset is clamped at zero. For example, offset 5 with perPage 10 goes to 0, not
            // -5.
            if (offset.Value > 0) offset.Value = Math.Max(0, offset.Value - perPage);
        }

        public class Factory : DefaultUseCaseFactory<PagerUseCase>
        {
            public PagerUseCase Create(int offset, int perPage, int limit)
            {
                var useCase = Create();
                // The starting offset is taken as given; it is not aligned to perPage.
                useCase.offset.Value = offset;
                useCase.perPage = perPage;
                useCase.limit = limit;
                return useCase;
            }
        }
    }
}
