/*
 * Wraps one serialized app entity and exposes its value through the pickup app interface.
 */
using CAFU.Core.Data.Entity;
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Top.Data.Entity.ScriptableObject
{
    public class PickupAppEntity : 
        ScriptableObjectGenericEntity<AppEntity>, IPickupAppEntity
    {
        public IAppEntity AppEntity => 
            Value;
    }
}
