/*
 * Closes the generic CAFU timeline store over the Attendant_Tutorial timeline name and its
 * matching Attendant_Tutorial entity. It adds no members.
 */
using static JalsaTia.Evreto.Data.Entity.TimelineEntity;
using JalsaTia.Evreto.Application.Enumerate;
using CAFU.Timeline.Data.DataStore;
using CAFU.Timeline.Data.Entity;
using UnityEngine.Playables;
using UnityEngine;

namespace JalsaTia.Evreto.Data.DataStore.TimelineDataStore
{
    public class Attendant_Tutorial : TimelineDataStore<Application.Enumerate.TimelineName.Attendant_Tutorial, Entity.TimelineEntity.Attendant_Tutorial>
    {
    }
}
