/*
 * Describes a pager: the current offset, whether each neighbouring page exists, and the steps
 * between pages.
 */
using System;
using CAFU.Core.Domain.UseCase;

namespace CAFU.Pager.Domain.UseCase
{
    public interface IPagerUseCase : IUseCase
    {
        IObservable<int> OffsetAsObservable { get; }

        IObservable<bool> HasNextPageAsObservable { get; }

        IObservable<bool> HasPreviousPageAsObservable { get; }

        void Next();

        void Previous();
    }
}
