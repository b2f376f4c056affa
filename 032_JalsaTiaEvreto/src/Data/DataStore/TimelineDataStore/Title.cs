/*
 * Closes the generic CAFU timeline store over the Title timeline name and its matching Title
 * entity. It adds no members.
 */
using static JalsaTia.Evreto.Data.Entity.TimelineEntity;
using JalsaTia.Evreto.Application.Enumerate;
using CAFU.Timeline.Data.DataStore;
using CAFU.Timeline.Data.Entity;
using UnityEngine.Playables;
using UnityEngine;

namespace JalsaTia.Evreto.Data.DataStore.TimelineDataStore
{
    public class Title : TimelineDataStore<Application.Enumerate.TimelineName.Title, Entity.TimelineEntity.Title>
    {
    }
}
