/*
 * Declares one data store class per timeline, each closing the generic TimelineDataStore over a
 * marker type from TimelineName and the entity class of the same name nested in TimelineEntity.
 * Both type arguments must name the same timeline, or a store holds another timeline's data. The
 * paths are written out in full because these class names collide with the nested types that the
 * static usings bring into scope.
 */
using JalsaTia.Belterel.Application.Enumerate;
using static JalsaTia.Belterel.Application.Enumerate.TimelineName;
using static JalsaTia.Belterel.Data.Entity.TimelineEntity;
using CAFU.Timeline.Data.DataStore;

namespace JalsaTia.Belterel.Data.DataStore.TimelineDataStore
{
    public class BaseMake : TimelineDataStore<Application.Enumerate.TimelineName.BaseMake, JalsaTia.Belterel.Data.Entity.TimelineEntity.BaseMake> {}
    public class Finish : TimelineDataStore<Application.Enumerate.TimelineName.Finish, JalsaTia.Belterel.Data.Entity.TimelineEntity.Finish> {}
    public class Friend : TimelineDataStore<Application.Enumerate.TimelineName.Friend, JalsaTia.Belterel.Data.Entity.TimelineEntity.Friend> {}
    /// <summary>
    /// Make is ambiguous here: there is a Make marker, a Make entity and also a Data.Entity.Make
    /// namespace, so only the full path picks the right one.
    /// </summary>
    public class Make : TimelineDataStore<Application.Enumerate.TimelineName.Make, JalsaTia.Belterel.Data.Entity.TimelineEntity.Make> {}
    public class Result : TimelineDataStore<Application.Enumerate.TimelineName.Result, JalsaTia.Belterel.Data.Entity.TimelineEntity.Result> {}
    public class ResultMagazine : TimelineDataStore<Application.Enumerate.TimelineName.ResultMagazine, JalsaTia.Belterel.Data.Entity.TimelineEntity.ResultMagazine> {}
    public class Sticker : TimelineDataStore<Application.Enumerate.TimelineName.Sticker, JalsaTia.Belterel.Data.Entity.TimelineEntity.Sticker> {}
    public class Title : TimelineDataStore<Application.Enumerate.TimelineName.Title, JalsaTia.Belterel.Data.Entity.TimelineEntity.Title> {}
    public class TitleParent : TimelineDataStore<Application.Enumerate.TimelineName.TitleParent, JalsaTia.Belterel.Data.Entity.TimelineEntity.TitleParent> {}
    public class Unlock : TimelineDataStore<Application.Enumerate.TimelineName.Unlock, JalsaTia.Belterel.Data.Entity.TimelineEntity.Unlock> {}
}
