/*
 * A list of icon blocks with a reactive index of the block on display, starting at 0; the
 * constructor copies the given blocks in order.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Top.Domain.Model
{
    public class ZennoVikAppIconBlockListModel : List<IZennoVikAppIconBlockModel>, IZennoVikAppIconBlockListModel
    {
        public ReactiveProperty<int> DisplayedIndex { get; } = new ReactiveProperty<int>(0);
        
        public ZennoVikAppIconBlockListModel(IEnumerable<ZennoVikAppIconBlockModel> enumerable) => AddRange(enumerable);
    }
}
