/*
 * Closes the generic CAFU timeline store over the Title_Parent timeline name and its matching
 * Title_Parent entity. It adds no members.
 */
using static JalsaTia.Evreto.Data.Entity.TimelineEntity;
using JalsaTia.Evreto.Application.Enumerate;
using CAFU.Timeline.Data.DataStore;
using CAFU.Timeline.Data.Entity;
using UnityEngine.Playables;
using UnityEngine;

namespace JalsaTia.Evreto.Data.DataStore.TimelineDataStore
{
    public class Title_Parent : TimelineDataStore<Application.Enumerate.TimelineName.Title_Parent, Entity.TimelineEntity.Title_Parent>
    {
    }
}
