/*
 * Declares selection over indexed buttons. Select and DeselectAll change the selection, and
 * SetLimitAndTotal sets the limit and total. Streams report each index's order, whether the limit
 * is filled, and the selected list.
 */
#region Namespace
using System;
using CAFU.Core.Domain.UseCase;
using System.Collections.Generic;
using UniRx;
#endregion

namespace JalsaTia.Common.ButtonMultipleRadio.Domain.UseCase
{
    public interface IMultipleRadioButtonUseCase : IUseCase
    {
        void Select(int index);
        void DeselectAll();

        void SetLimitAndTotal(int limit, int total);

        IObservable<int> GetSelectedOrderAsObservable(int index);
        IObservable<bool> LimitFilledAsObservable { get; }
        IObservable<List<int>> SelectedListAsObservable { get; }
    }
}
