/*
 * A CAFU data entity type for the kick shoe tutorial; no members.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Torvivan.Data.Entity
{
    public interface IKickShoeTutorialEntity : IEntity { }
}
