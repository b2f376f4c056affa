/*
 * Generic entity holding one IAppEntity, the unit that IPickupAppDataStore loads and saves.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.Top.Application.Enumerate;

namespace JalsaTia.Top.Data.Entity
{
    public interface IPickupAppEntity : IGenericEntity
    {
        IAppEntity AppEntity { get; }
    }
}
