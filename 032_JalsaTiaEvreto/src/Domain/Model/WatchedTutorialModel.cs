namespace JalsaTia.Evreto.Domain.Model
{
  using UniRx;

  public class WatchedTutorialModel : IWatchedTutorialModel
  {
    public ReactiveProperty<bool> HasWatched { get; set; } = new ReactiveProperty<bool>(false);
  }
}
