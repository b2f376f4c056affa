/*
 * Lets any view in the result namespace call GetPresenter, which returns the Presenter of the
 * result Controller's static Instance; the view argument is not read.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Torralia.Presentation.Presenter;

namespace JalsaTia.Torralia.Presentation.View.Result
{
  /// <summary>
  /// View extension.
  /// </summary>
  public static class ViewExtension
  {
    public static ResultPresenter GetPresenter ( this IView view )
    {
      return Controller< Controller, ResultPresenter, ResultPresenter.Factory >.Instance.Presenter;
    }
  }
}
