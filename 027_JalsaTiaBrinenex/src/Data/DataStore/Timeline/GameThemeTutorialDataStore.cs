/*
 * Ties the generic timeline data store to the GameTheme_Tutorial timeline name and its
 * GameThemeTutorial entity.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Enumerates;

namespace JalsaTia.Brinenex.Data.DataStore.Timeline
{
  public class GameThemeTutorialDataStore : TimelineDataStore<TimelineName.GameTheme_Tutorial, TimelineEntity.GameThemeTutorial>
  {
  }
}
