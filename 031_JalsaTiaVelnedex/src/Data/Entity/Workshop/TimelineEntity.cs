/*
 * Nests one serializable entity class per Workshop timeline name, Knead through Eat, each closing
 * the library's generic TimelineEntity over its name type so each Workshop data store gets a
 * concrete entity.
 */
using CAFU.Timeline.Data.Entity;
using JalsaTia.Velnedex.Domain.Enumerates.Workshop;
using System;

namespace JalsaTia.Velnedex.Data.Entity.Workshop
{
    public static class TimelineEntity
    {
        /// <summary>
        /// The unqualified generic name resolves to the library's TimelineEntity&lt;T&gt; through
        /// the using directive, because the enclosing class takes no type arguments.
        /// </summary>
        [Serializable]
        public class Knead : TimelineEntity<TimelineName.Knead>
        {
        }

        [Serializable]
        public class Step : CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.Step>
        {
        }

        [Serializable]
        public class StepFinish : CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.StepFinish>
        {
        }

        [Serializable]
        public class NoodleMachine : CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.NoodleMachine>
        {
        }

        [Serializable]
        public class ChoiceBowl : CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.ChoiceBowl>
        {
        }

        [Serializable]
        public class Boil : CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.Boil>
        {
        }

        [Serializable]
        public class Topping : CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.Topping>
        {
        }

        [Serializable]
        public class Eat : CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.Eat>
        {
        }
    }
}
