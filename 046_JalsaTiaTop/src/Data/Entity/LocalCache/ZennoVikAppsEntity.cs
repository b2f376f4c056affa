/*
 * List of cached app entries. The getter returns a new interface list on each call, and the setter
 * copies into the serialized list, requiring every item to be a LocalCache AppEntity.
 */
using System.Collections.Generic;
using System.Linq;
using CAFU.Generics.Data.Entity;
using CAFU.Core.Data.Entity;

namespace JalsaTia.Top.Data.Entity.LocalCache
{
    public class ZennoVikAppsEntity : GenericEntity, IZennoVikAppsEntity
    {
        [UnityEngine.SerializeField]
        List<AppEntity>                                                                   list                    = null;
        public IList<IAppEntity> List
        {
            get    => list.Cast<IAppEntity>().ToList();
            set    => list = value.Cast<AppEntity>().ToList();
        }
    }
}
