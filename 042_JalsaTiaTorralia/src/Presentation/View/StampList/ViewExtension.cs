/*
 * Any IView here gets the stamp list controller singleton's presenter, whichever view calls it.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Torralia.Presentation.Presenter;

namespace JalsaTia.Torralia.Presentation.View.StampList
{
  public static class ViewExtension
  {
    public static StampListPresenter GetPresenter(this IView view) => Controller.Instance.Presenter;
  }
}
