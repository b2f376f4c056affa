/*
 * Holds a single integer Index into a timeline sequence, starting at 0.
 */
using CAFU.Core.Domain.Model;

namespace JalsaTia.Torvivan.Domain.Model
{
    public class TimelineSequenceModel : ITimelineSequenceModel
    {
        public TimelineSequenceModel()
        {
            this.Index = 0;
        }

        public int Index { get; set; }
    }
}
