/*
 * Stored record of whether the luggage tutorial has been watched.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Evreto.Data.Entity
{
  public interface ILuggageTutorialEntity : IEntity
  {
    bool Watched { get; set; }
  }
}
