/*
 * Model contract that holds an integer index into a timeline sequence.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Torvivan.Domain.Enumerates;

namespace JalsaTia.Torvivan.Domain.Model
{
    public interface ITimelineSequenceModel : IModel
    {
        int Index { get; set; }
    }
}
