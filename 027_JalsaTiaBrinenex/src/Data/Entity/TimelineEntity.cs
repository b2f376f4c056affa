/*
 * Groups one serializable timeline entity class per TimelineName type, each closing the library's
 * generic TimelineEntity over that name. The static outer class serves only as a namespace, so
 * callers write TimelineEntity.Title and so on. The base type is written fully qualified because
 * this outer class has the same name as the library's TimelineEntity.
 */
using System;
using CAFU.Timeline.Data.Entity;
using UnityEngine;

namespace JalsaTia.Brinenex.Data.Entity
{
  public static class TimelineEntity
  {
    [Serializable] public class Title : CAFU.Timeline.Data.Entity.TimelineEntity<Domain.Enumerates.TimelineName.Title>
    {
    }
    [Serializable] public class SelectPackage : CAFU.Timeline.Data.Entity.TimelineEntity<Domain.Enumerates.TimelineName.SelectPackage>
    {
    }
    [Serializable] public class GameTheme : CAFU.Timeline.Data.Entity.TimelineEntity<Domain.Enumerates.TimelineName.GameTheme>
    {
    }
    [Serializable] public class GameThemeTutorial : CAFU.Timeline.Data.Entity.TimelineEntity<Domain.Enumerates.TimelineName.GameTheme_Tutorial>
    {
    }
    [Serializable] public class GameClassroom : CAFU.Timeline.Data.Entity.TimelineEntity<Domain.Enumerates.TimelineName.GameClassroom>
    {
    }
    [Serializable] public class GameScore : CAFU.Timeline.Data.Entity.TimelineEntity<Domain.Enumerates.TimelineName.GameScore>
    {
    }
    /// <summary>
    /// The class is called RewardTrophy but is closed over the RewardSeal_Trophy name;
    /// RewardTrophyDataStore uses the same pairing.
    /// </summary>
    [Serializable] public class RewardTrophy : CAFU.Timeline.Data.Entity.TimelineEntity<Domain.Enumerates.TimelineName.RewardSeal_Trophy>
    {
    }
    [Serializable] public class Tutorial : CAFU.Timeline.Data.Entity.TimelineEntity<Domain.Enumerates.TimelineName.Tutorial>
    {
    }

    /// <summary>
    /// The Record classes below each pair with a Record_ timeline name and a matching data store in
    /// the Timeline folder.
    /// </summary>
    [Serializable] public class RecordDeleted : CAFU.Timeline.Data.Entity.TimelineEntity<Domain.Enumerates.TimelineName.Record_Deleted>
    {
    }
    [Serializable] public class RecordRecording : CAFU.Timeline.Data.Entity.TimelineEntity<Domain.Enumerates.TimelineName.Record_Recording>
    {
    }
    [Serializable] public class RecordPlaying : CAFU.Timeline.Data.Entity.TimelineEntity<Domain.Enumerates.TimelineName.Record_Playing>
    {
    }
    [Serializable] public class RecordPermission : CAFU.Timeline.Data.Entity.TimelineEntity<Domain.Enumerates.TimelineName.Record_Permission>
    {
    }
    [Serializable] public class RecordDescription : CAFU.Timeline.Data.Entity.TimelineEntity<Domain.Enumerates.TimelineName.Record_Description>
    {
    }

    /// <summary>
    /// BookSealDataStore binds this class to the BookSeal name.
    /// </summary>
    [Serializable] public class BookSeal : CAFU.Timeline.Data.Entity.TimelineEntity<Domain.Enumerates.TimelineName.BookSeal>
    {
    }
  }
}
