/*
 * Reactive score; the property is get-only, so callers change its Value rather than replace it.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Evreto.Domain.Model
{
  public interface IScoreModel : IModel
  {
    ReactiveProperty<int> Score { get; }
  }
}
