/*
 * Singleton model exposing the luggage tutorial's Watched flag reactively.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Evreto.Domain.Model
{
  public interface ILuggageTutorialModel : ISingletonModel
  {
    ReactiveProperty<bool> Watched { get; set; }
  }
}
