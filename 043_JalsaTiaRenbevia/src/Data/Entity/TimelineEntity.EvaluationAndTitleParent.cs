/*
 * Adds serializable timeline entity types for Evaluation and TitleParent, each keyed by its
 * TimelineName type, to the partial TimelineEntity container.
 */
using CAFU.Timeline.Data.Entity;
using JalsaTia.Renbevia.Application.Enumerates;

namespace JalsaTia.Renbevia.Data.Entity
{
	public static partial class TimelineEntity
    {
	    [System.Serializable]
	    public class Evaluation : TimelineEntity<TimelineName.Evaluation>
	    {
	    }
	    [System.Serializable]
	    public class TitleParent : TimelineEntity<TimelineName.TitleParent>
	    {
	    }
    }
}
