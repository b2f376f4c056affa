/*
 * Singleton model exposing the handling tutorial's Watched flag reactively.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Evreto.Domain.Model
{
  public interface IHandlingTutorialModel : ISingletonModel
  {
    ReactiveProperty<bool> Watched { get; set; }
  }
}
