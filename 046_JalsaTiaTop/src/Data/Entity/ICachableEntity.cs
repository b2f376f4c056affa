/*
 * Entity that reports through ShouldCache whether it may be cached.
 */
using CAFU.Core.Data.Entity;
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Top.Data.Entity
{
    public interface ICachableEntity : IEntity
    {
        bool ShouldCache { get; }
    }
}
