using CAFU.Timeline.Data.DataStore;
using JalsaTia.Torralia.Application.Enumerate;
using static JalsaTia.Torralia.Data.Entity.TimelineEntity;

namespace JalsaTia.Torralia.Data.DataStore.TimelineDataStore
{
    /// <summary>
    ///     Clearタイムラインデータストア
    /// </summary>
    public class Clear : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.Clear, Entity.TimelineEntity.Clear>
    {
    }

    /// <summary>
    ///     Finishタイムラインデータストア
    /// </summary>
    public class Finish : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.Finish, Entity.TimelineEntity.Finish>
    {
    }

    /// <summary>
    ///     Gameタイムラインデータストア
    /// </summary>
    public class Game : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.Game, Entity.TimelineEntity.Game>
    {
    }

    /// <summary>
    ///     GameTutorialタイムラインデータストア
    /// </summary>
    public class GameTutorial : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.GameTutorial, Entity.TimelineEntity.GameTutorial>
    {
    }

    /// <summary>
    ///     Introductionタイムラインデータストア
    /// </summary>
    public class Introduction : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.Introduction, Entity.TimelineEntity.Introduction>
    {
    }

    /// <summary>
    ///     Menuタイムラインデータストア
    /// </summary>
    public class Menu : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.Menu, Entity.TimelineEntity.Menu>
    {
    }

    /// <summary>
    ///     Resultタイムラインデータストア
    /// </summary>
    public class Result : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.Result, Entity.TimelineEntity.Result>
    {
    }

    /// <summary>
    ///     ResultRewardStampタイムラインデータストア
    /// </summary>
    public class ResultRewardStamp : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.ResultRewardStamp, Entity.TimelineEntity.ResultRewardStamp>
    {
    }

    /// <summary>
    ///     SelectStageタイムラインデータストア
    /// </summary>
    public class SelectStage : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.SelectStage, Entity.TimelineEntity.SelectStage>
    {
    }

    /// <summary>
    ///     Stampタイムラインデータストア
    /// </summary>
    public class Stamp : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.Stamp, Entity.TimelineEntity.Stamp>
    {
    }

    /// <summary>
    ///     StampListタイムラインデータストア
    /// </summary>
    public class StampList : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.StampList, Entity.TimelineEntity.StampList>
    {
    }

    /// <summary>
    ///     Titleタイムラインデータストア
    /// </summary>
    public class Title : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.Title, Entity.TimelineEntity.Title>
    {
    }

    /// <summary>
    ///     TitleParentタイムラインデータストア
    /// </summary>
    public class TitleParent : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.TitleParent, Entity.TimelineEntity.TitleParent>
    {
    }

    /// <summary>
    ///     UnlockMenuタイムラインデータストア
    /// </summary>
    public class UnlockMenu : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.UnlockMenu, Entity.TimelineEntity.UnlockMenu>
    {
    }

    /// <summary>
    ///     UnlockStageタイムラインデータストア
    /// </summary>
    public class UnlockStage : CAFU.Timeline.Data.DataStore.TimelineDataStore<TimelineName.UnlockStage, Entity.TimelineEntity.UnlockStage>
    {
    }
}
