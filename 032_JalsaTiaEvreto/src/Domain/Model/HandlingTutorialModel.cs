/*
 * Holds a reactive flag, initially false, that tracks whether the handling tutorial has been
 * watched.
 */
namespace JalsaTia.Evreto.Domain.Model
{
  using UniRx;

  public class HandlingTutorialModel : IHandlingTutorialModel
  {
    public ReactiveProperty<bool> Watched { get; set; } = new ReactiveProperty<bool>(false);
  }
}
