/*
 * Entity contract that exposes whether the JumpCircle tutorial was watched.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Torvivan.Data.Entity
{
    public interface IJumpCircleTutorialEntity : IEntity
    {
        bool WatchedTutorial { get; }
    }
}
