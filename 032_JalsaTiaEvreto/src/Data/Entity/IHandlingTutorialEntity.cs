/*
 * Stored record of whether the handling tutorial has been watched.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Evreto.Data.Entity
{
  public interface IHandlingTutorialEntity : IEntity
  {
    bool Watched { get; set; }
  }
}
