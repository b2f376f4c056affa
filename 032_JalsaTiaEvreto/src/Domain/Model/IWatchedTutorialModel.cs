/*
 * Singleton model with a reactive HasWatched flag, named differently from the per-game Watched
 * flags.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Evreto.Domain.Model
{
  public interface IWatchedTutorialModel : ISingletonModel
  {
    ReactiveProperty<bool> HasWatched { get; set; }
  }
}
