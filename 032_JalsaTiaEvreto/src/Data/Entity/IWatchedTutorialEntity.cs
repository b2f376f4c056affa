/*
 * Shared stored watched flag, loaded and saved through IWatchedTutorialDataSore.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Evreto.Data.Entity
{
  public interface IWatchedTutorialEntity : IEntity
  {
    bool Watched { get; set; }
  }
}
