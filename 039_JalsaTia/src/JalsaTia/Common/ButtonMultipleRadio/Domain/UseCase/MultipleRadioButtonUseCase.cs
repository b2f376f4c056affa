/*
 * Multi-select button group that remembers which button indices are selected, in the order chosen,
 * up to SelectionLimit. Select, DeselectAll and SetLimitAndTotal all end by publishing the
 * selection. Each button has a reactive value holding its 1-based place in that order, or 0 when
 * not selected. The whole list goes out through SelectedListSubject, and LimitFilledAsObservable
 * reports whether it is full. SetLimitAndTotal replaces the subject and the per-button values, so
 * subscribers must subscribe after it; its own first emission goes out before anyone can
 * subscribe. Indices passed in must be below Total.
 */
using CAFU.Core.Domain.UseCase;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;

namespace JalsaTia.Common.ButtonMultipleRadio.Domain.UseCase
{
    public class MultipleRadioButtonUseCase : IMultipleRadioButtonUseCase
    {
        public class Factory : DefaultUseCaseFactory<MultipleRadioButtonUseCase>
        {
            protected override void Initialize(MultipleRadioButtonUseCase instance)
            {
                base.Initialize(instance);
                // New instances start with a limit of one selection over one button.
                instance.Initialize();
            }
        }

        int Total;
        int SelectionLimit;

        List<int> SelectedList;
        List<ReactiveProperty<int>> IndexOrders;

        ISubject<List<int>> SelectedListSubject;

        public IObservable<bool> LimitFilledAsObservable
        {
            // Each emission compares the list length with the limit at that moment: with limit 2,
            // a list of two indices gives true.
            get { return SelectedListSubject.Select(it => it.Count >= SelectionLimit); }
        }

        public IObservable<List<int>> SelectedListAsObservable
        {
            get { return SelectedListSubject; }
        }

        public void Initialize()
        {
            SetLimitAndTotal(1, 1);
        }

        public void SetLimitAndTotal(int limit, int total)
        {
            Total = total;
            SelectionLimit = limit;

            SelectedList = new List<int>();
            IndexOrders = new List<ReactiveProperty<int>>();

            SelectedListSubject = new Subject<List<int>>();

            for (int i = 0; i < Total; ++i)
            {
                IndexOrders.Add(new ReactiveProperty<int>(0));
            }

            SelectedListSubject.OnNext(SelectedList);
        }

        /// <summary>
        /// 指定したインデックスのボタンを選択する。
        /// </summary>
        public void Select(int selectedIndex)
        {
            // Example with limit 2 and list [3, 5]. Selecting 7 removes the last entry and gives
            // [3, 7]. Selecting 3 next swaps it to the end, giving [7, 3]. Selecting 3 once more
            // removes it, giving [7]. A full list therefore always gives up its most recent pick.
            var existingIndex = SelectedList.IndexOf(selectedIndex);

            //存在しない場合、Add
            if (existingIndex == -1)
            {
                if (SelectedList.Count >= SelectionLimit)
                    SelectedList.RemoveAt(SelectedList.Count - 1);

                SelectedList.Add(selectedIndex);
            }
            //リストの最後以外にいる場合、最後と入れ替え
            else if (SelectedList.Count > 0 && selectedIndex != SelectedList.Last())
            {
                var lastIndex = SelectedList.Last();
                SelectedList[SelectedList.Count - 1] = selectedIndex;
                SelectedList[existingIndex] = lastIndex;
            }
            else
            {
                SelectedList.Remove(selectedIndex);
            }

            Notify();
        }

        /// <summary>
        /// 全ての選択を解除する。
        /// </summary>
        public void DeselectAll()
        {
            SelectedList.Clear();
            Notify();
        }

        void Notify()
        {
            // Positions map back to buttons. With list [7, 3], button 7 gets order 1 and button 3
            // gets order 2, and every other button gets 0. A selected index at or above Total
            // throws here.
            var orders = new int[Total];

            for (int i = 0; i < SelectedList.Count; ++i)
            {
                orders[SelectedList[i]] = i + 1;
            }

            for (int i = 0; i < orders.Length; ++i)
            {
                var availableIndex = orders[i] > 0;

                if (availableIndex)
                {
                    IndexOrders[i].Value = orders[i];
                }
                else
                {
                    IndexOrders[i].Value = 0;
                }
            }

            // The same list object is sent every time, so subscribers holding it see later
            // changes.
            SelectedListSubject.OnNext(SelectedList);
        }

        /// <summary>
        /// 指定インデックスの購読を開始する。
        /// </summary>
        public IObservable<int> GetSelectedOrderAsObservable(int index)
        {
            return IndexOrders[index];
        }
    }
}
