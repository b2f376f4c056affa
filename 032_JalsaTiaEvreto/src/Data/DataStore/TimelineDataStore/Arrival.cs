/*
 * Closes the generic CAFU timeline store over the Arrival timeline name and its matching Arrival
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
    public class Arrival : TimelineDataStore<Application.Enumerate.TimelineName.Arrival, Entity.TimelineEntity.Arrival>
    {
    }
}
