/*
 * One page of app models tagged with its page index; IconCountPerPage matches the five slot
 * positions AppModel maps, though the constructor does not enforce that count.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;

namespace JalsaTia.Top.Domain.Model
{
    public class ZennoVikAppIconBlockModel : List<IAppModel>, IZennoVikAppIconBlockModel
    {
        public const int IconCountPerPage = 5;
        
        public int Index { get; }
        
        public ZennoVikAppIconBlockModel(IEnumerable<IAppModel> enumerable,int index)
        {
            Index = index;
            AddRange(enumerable);
        }
    }
}
