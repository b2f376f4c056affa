/*
 * Declares the stored entity holding a single integer play count.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Brinenex.Data.Entity
{
    public interface IPlayCountEntity : IEntity
    {
        int PlayCount { get; set; }
    }
}
