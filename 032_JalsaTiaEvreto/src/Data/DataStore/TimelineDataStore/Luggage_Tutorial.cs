/*
 * Closes the generic CAFU timeline store over the Luggage_Tutorial timeline name and its matching
 * Luggage_Tutorial entity. It adds no members.
 */
using static JalsaTia.Evreto.Data.Entity.TimelineEntity;
using JalsaTia.Evreto.Application.Enumerate;
using CAFU.Timeline.Data.DataStore;
using CAFU.Timeline.Data.Entity;
using UnityEngine.Playables;
using UnityEngine;

namespace JalsaTia.Evreto.Data.DataStore.TimelineDataStore
{
    public class Luggage_Tutorial : TimelineDataStore<Application.Enumerate.TimelineName.Luggage_Tutorial, Entity.TimelineEntity.Luggage_Tutorial>
    {
    }
}
