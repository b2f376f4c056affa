/*
 * Timeline data store binding the ReceptPrescription timeline name to
 * TimelineEntity.ReceptPrescription, adding no members of its own.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Data.DataStore.Timeline
{
  public class ReceptPrescriptionDataStore : TimelineDataStore<TimelineName.ReceptPrescription, TimelineEntity.ReceptPrescription>
  {
  }
}
