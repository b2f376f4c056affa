/*
 * Declares one concrete timeline data store per timeline, each closing the generic
 * TimelineDataStore over a TimelineName marker type and the TimelineEntity class of the same name.
 * None of the classes adds members, so behaviour comes entirely from the base. Adding a timeline
 * means adding a TimelineName type, a matching nested TimelineEntity class and one store line
 * here, keeping the two type arguments paired by name.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Data.Entity;
using UnityEngine;

namespace JalsaTia.Soltadex.Data.DataStore.Timeline
{
    /// <summary>
    /// BloodVessel and BloodVesselTutorial are separate stores with separate key and entity types,
    /// so their records never mix.
    /// </summary>
    public class BloodVesselDataStore :
        TimelineDataStore<TimelineName.BloodVessel, TimelineEntity.BloodVessel> {}

    public class BloodVesselTutorialDataStore :
        TimelineDataStore<TimelineName.BloodVesselTutorial, TimelineEntity.BloodVesselTutorial> {}

    /// <summary>
    /// CharacterWear and CharacterWearComplete are distinct pairs; each needs its own entity
    /// records.
    /// </summary>
    public class CharacterWearCompleteDataStore :
        TimelineDataStore<TimelineName.CharacterWearComplete, TimelineEntity.CharacterWearComplete> {}

    public class CharacterWearDataStore :
        TimelineDataStore<TimelineName.CharacterWear, TimelineEntity.CharacterWear> {}

    public class ExamAuscultationDataStore :
        TimelineDataStore<TimelineName.ExamAuscultation, TimelineEntity.ExamAuscultation> {}

    public class ExamCompleteDataStore :
        TimelineDataStore<TimelineName.ExamComplete, TimelineEntity.ExamComplete> {}

    public class ExamDataStore :
        TimelineDataStore<TimelineName.Exam, TimelineEntity.Exam> {}

    public class GameSelectDataStore :
        TimelineDataStore<TimelineName.GameSelect, TimelineEntity.GameSelect> {}

    public class InjectionDataStore :
        TimelineDataStore<TimelineName.Injection, TimelineEntity.Injection> {}

    public class IntestineDataStore :
        TimelineDataStore<TimelineName.Intestine, TimelineEntity.Intestine> {}

    public class IntestineTutorialDataStore :
        TimelineDataStore<TimelineName.IntestineTutorial, TimelineEntity.IntestineTutorial> {}

    public class MenuDataStore :
        TimelineDataStore<TimelineName.Menu, TimelineEntity.Menu> {}

    public class MessageDataStore :
        TimelineDataStore<TimelineName.Message, TimelineEntity.Message> {}

    public class ResultDataStore :
        TimelineDataStore<TimelineName.Result, TimelineEntity.Result> {}

    public class StampDataStore :
        TimelineDataStore<TimelineName.Stamp, TimelineEntity.Stamp> {}

    public class StampNoteRewardDataStore :
        TimelineDataStore<TimelineName.StampNoteReward, TimelineEntity.StampNoteReward> {}

    /// <summary>
    /// StampReward1 to StampReward3 are three independent pairs rather than one parameterised
    /// store, so another reward needs its own name type, entity class and store.
    /// </summary>
    public class StampReward1DataStore :
        TimelineDataStore<TimelineName.StampReward1, TimelineEntity.StampReward1> {}

    public class StampReward2DataStore :
        TimelineDataStore<TimelineName.StampReward2, TimelineEntity.StampReward2> {}

    public class StampReward3DataStore :
        TimelineDataStore<TimelineName.StampReward3, TimelineEntity.StampReward3> {}

    public class TitleParentsDataStore :
        TimelineDataStore<TimelineName.TitleParents, TimelineEntity.TitleParents> {}

}
