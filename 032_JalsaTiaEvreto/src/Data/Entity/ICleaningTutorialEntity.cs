/*
 * Stored record of whether the cleaning tutorial has been watched.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Evreto.Data.Entity
{
  public interface ICleaningTutorialEntity : IEntity
  {
    bool Watched { get; set; }
  }
}
