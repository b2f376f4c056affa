/*
 * Any IView here gets the Stamp controller singleton's presenter, whichever view calls it.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Torralia.Presentation.Presenter;

namespace JalsaTia.Torralia.Presentation.View.Stamp
{
  public static class ViewExtension
  {
    public static StampPresenter GetPresenter(this IView view) => Controller.Instance.Presenter;
  }
}
