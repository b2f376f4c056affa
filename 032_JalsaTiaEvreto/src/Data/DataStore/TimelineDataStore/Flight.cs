/*
 * Closes the generic CAFU timeline store over the Flight timeline name and its matching Flight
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
    public class Flight : TimelineDataStore<Application.Enumerate.TimelineName.Flight, Entity.TimelineEntity.Flight>
    {
    }
}
