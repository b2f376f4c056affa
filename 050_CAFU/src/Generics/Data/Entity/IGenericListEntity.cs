/*
 * A generic entity whose list can be read or replaced.
 */
using System.Collections.Generic;

namespace CAFU.Generics.Data.Entity
{
    public interface IGenericListEntity<T> : IGenericEntity
    {
        IList<T> List { get; set; }
    }
}
