/*
 * Timeline data store for the grading timeline, typed by its name and entity types.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;

namespace JalsaTia.Solbevio.Data.DataStore.Timeline {
public class GradingDataStore : TimelineDataStore<TimelineName.Grading, TimelineEntity.Grading> {
		public GradingDataStore() {
		}
	}
}
