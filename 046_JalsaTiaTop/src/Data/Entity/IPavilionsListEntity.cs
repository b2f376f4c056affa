/*
 * Holds a list of pavilions entities, and unlike them is not an IGenericEntity.
 */
using System.Collections.Generic;

namespace JalsaTia.Top.Data.Entity
{
    public interface IPavilionsListEntity
    {
        IList<IPavilionsEntity> List { get; }
    }
}
