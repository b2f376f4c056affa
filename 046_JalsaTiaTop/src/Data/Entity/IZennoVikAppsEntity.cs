/*
 * A generic entity that holds a list of app entities.
 */
using System.Collections.Generic;
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Top.Data.Entity
{
    public interface IZennoVikAppsEntity : IGenericEntity
    {
        IList<IAppEntity> List { get; }
    }
}
