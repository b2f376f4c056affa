/*
 * A generic entity that holds a list of pavilion entities.
 */
using System.Collections.Generic;
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Top.Data.Entity
{
    public interface IPavilionsEntity : IGenericEntity
    {
        IList<IPavilionEntity> List { get; }
    }
}
