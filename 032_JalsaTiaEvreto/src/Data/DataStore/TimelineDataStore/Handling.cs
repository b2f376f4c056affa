/*
 * Closes the generic CAFU timeline store over the Handling timeline name and its matching Handling
 * timeline entity. It adds no members.
 */
using static JalsaTia.Evreto.Data.Entity.TimelineEntity;
using JalsaTia.Evreto.Application.Enumerate;
using CAFU.Timeline.Data.DataStore;
using CAFU.Timeline.Data.Entity;
using UnityEngine.Playables;
using UnityEngine;

namespace JalsaTia.Evreto.Data.DataStore.TimelineDataStore
{
    public class Handling : TimelineDataStore<Application.Enumerate.TimelineName.Handling, Entity.TimelineEntity.Handling>
    {
    }
}
