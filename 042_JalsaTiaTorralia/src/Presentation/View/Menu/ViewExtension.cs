/*
 * Lets any view in the menu namespace call GetPresenter, which returns the Presenter held by the
 * menu Controller's static Instance; the view argument itself is never read.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Torralia.Presentation.Presenter;

namespace JalsaTia.Torralia.Presentation.View.Menu
{
  /// <summary>
  /// View extension.
  /// </summary>
  public static class ViewExtension
  {
    public static MenuPresenter GetPresenter ( this IView view )
    {
      return Controller< Controller, MenuPresenter, MenuPresenter.Factory >.Instance.Presenter;
    }
  }
}
