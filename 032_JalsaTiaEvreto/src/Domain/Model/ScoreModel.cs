/*
 * Holds the score as a read-only reactive integer that starts at 0, so observers are notified each
 * time its Value changes.
 */
namespace JalsaTia.Evreto.Domain.Model
{
  using UniRx;

  public class ScoreModel : IScoreModel
  {
    public ReactiveProperty<int> Score { get; } = new ReactiveProperty<int>(0);
  }
}
