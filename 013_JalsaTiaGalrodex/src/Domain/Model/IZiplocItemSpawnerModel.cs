/*
 * Read-only spawner settings, each paired with a separate value for the rush phase.
 */
using CAFU.Core.Domain.Model;

namespace JalsaTia.Galrodex.Domain.Model
{
    public interface IZiplocItemSpawnerModel : IModel 
    {
        float Span { get; }
        float RushSpan { get; }
        int MaximumIncorrectTimes { get; }
        int RushMaximumIncorrectTimes { get; }
    }
}
