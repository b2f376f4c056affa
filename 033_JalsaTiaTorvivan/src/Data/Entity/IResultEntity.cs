/*
 * Entity contract that supplies a result timeline and a star timeline, both taken from
 * TimelineName.JumpCircleResult.
 */
using CAFU.Core.Data.Entity;
using JalsaTia.Torvivan.Domain.Enumerates;

namespace JalsaTia.Torvivan.Data.Entity
{
    public interface IResultEntity : IEntity
    {
        TimelineName.JumpCircleResult ResultTimelineName { get; }
        TimelineName.JumpCircleResult StarTimelineName { get; }
    }
}
