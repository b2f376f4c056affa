/*
 * Any IView here gets the title controller singleton's presenter, whichever view calls it.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Torralia.Presentation.Presenter;

namespace JalsaTia.Torralia.Presentation.View.Title
{
  public static class ViewExtension
  {
    public static TitlePresenter GetPresenter(this IView view) => Controller.Instance.Presenter;
  }
}
