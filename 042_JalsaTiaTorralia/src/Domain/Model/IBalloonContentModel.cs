/*
 * Read-only CAFU model that exposes a single item count for a balloon's content.
 */
using CAFU.Core.Domain.Model;

namespace JalsaTia.Torralia.Domain.Model
{
    public interface IBalloonContentModel : IModel
    {
        int ItemCount { get; }
    }
}
