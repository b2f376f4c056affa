/*
 * Holds a read-only reactive float timer that starts at 0.
 */
namespace JalsaTia.Evreto.Domain.Model
{
  using CAFU.Core.Domain.Model;
  using UniRx;

  public class TimerModel : IModel
  {
    public ReactiveProperty<float> Timer { get; } = new ReactiveProperty<float>(0f);
  }
}
