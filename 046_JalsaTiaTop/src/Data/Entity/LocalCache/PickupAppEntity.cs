/*
 * Wraps one cached app entry as the generic Value and exposes it as an app entity; the setter
 * accepts only the LocalCache AppEntity.
 */
using CAFU.Generics.Data.Entity;
using CAFU.Core.Data.Entity;

namespace JalsaTia.Top.Data.Entity.LocalCache
{
    public class PickupAppEntity : GenericEntity<AppEntity>, IPickupAppEntity
    {
        public PickupAppEntity()
        {
        }

        public IAppEntity AppEntity
        {
            get => Value;
            set => Value = (AppEntity)value;
        }
    }
}
