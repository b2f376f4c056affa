/*
 * Nests one serializable timeline entity class per TimelineName marker inside an outer
 * TimelineEntity class, so code names them TimelineEntity.Menu, TimelineEntity.Exam and so on.
 * Each nested class only fixes the generic base's type argument and adds no members. Each base is
 * written fully qualified, which keeps it distinct from the outer class of the same simple name.
 * Only the nested classes carry [Serializable]; the outer class is just a container.
 */
using System;
using CAFU.Timeline.Data.Entity;
using JalsaTia.Soltadex.Application.Enumerates;
using UnityEngine;

namespace JalsaTia.Soltadex.Data.Entity
{
    public class TimelineEntity
    {
        /// <summary>
        /// The type argument must be the TimelineName type with the same name, matching the store
        /// declared for that timeline.
        /// </summary>
        [Serializable]
        public class Menu :
            CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.Menu> {}

        [Serializable]
        public class TitleParents :
            CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.TitleParents> {}

        [Serializable]
        public class GameSelect :
            CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.GameSelect> {}

        [Serializable]
        public class CharacterWear :
            CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.CharacterWear> {}

        [Serializable]
        public class CharacterWearComplete :
            CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.CharacterWearComplete> {}

        [Serializable]
        public class Exam :
            CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.Exam> {}

        [Serializable]
        public class ExamComplete :
            CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.ExamComplete> {}

        [Serializable]
        public class ExamAuscultation :
            CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.ExamAuscultation> {}

        [Serializable]
        public class Injection :
            CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.Injection> {}

        /// <summary>
        /// Tutorial entities are separate types from BloodVessel and Intestine, so tutorial and
        /// main timeline records stay apart.
        /// </summary>
        [Serializable]
        public class BloodVesselTutorial :
            CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.BloodVesselTutorial> {}

        [Serializable]
        public class BloodVessel :
            CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.BloodVessel> {}

        [Serializable]
        public class IntestineTutorial :
            CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.IntestineTutorial> {}

        [Serializable]
        public class Intestine :
            CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.Intestine> {}

        [Serializable]
        public class Result :
            CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.Result> {}

        [Serializable]
        public class Stamp :
            CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.Stamp> {}

        /// <summary>
        /// StampReward1 to StampReward3 are independent types; a further reward needs a new class
        /// here.
        /// </summary>
        [Serializable]
        public class StampReward1 :
            CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.StampReward1> {}

        [Serializable]
        public class StampReward2 :
            CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.StampReward2> {}

        [Serializable]
        public class StampReward3 :
            CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.StampReward3> {}

        [Serializable]
        public class StampNoteReward :
            CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.StampNoteReward> {}

        [Serializable]
        public class Message :
            CAFU.Timeline.Data.Entity.TimelineEntity<TimelineName.Message> {}
    }

}
