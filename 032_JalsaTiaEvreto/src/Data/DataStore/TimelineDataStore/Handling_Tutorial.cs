/*
 * Closes the generic CAFU timeline store over the Handling_Tutorial timeline name and its matching
 * Handling_Tutorial entity. It adds no members.
 */
using static JalsaTia.Evreto.Data.Entity.TimelineEntity;
using JalsaTia.Evreto.Application.Enumerate;
using CAFU.Timeline.Data.DataStore;
using CAFU.Timeline.Data.Entity;
using UnityEngine.Playables;
using UnityEngine;

namespace JalsaTia.Evreto.Data.DataStore.TimelineDataStore
{
    public class Handling_Tutorial : TimelineDataStore<Application.Enumerate.TimelineName.Handling_Tutorial, Entity.TimelineEntity.Handling_Tutorial>
    {
    }
}
