/*
 * Entity contract that exposes a best score as an integer.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Torvivan.Data.Entity
{
    public interface IScoreEntity : IEntity
    {
        int BestScore { get; }
    }
}
