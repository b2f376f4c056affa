/*
 * Singleton model exposing the cleaning tutorial's Watched flag as a ReactiveProperty.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Evreto.Domain.Model
{
  public interface ICleaningTutorialModel : ISingletonModel
  {
    ReactiveProperty<bool> Watched { get; set; }
  }
}
