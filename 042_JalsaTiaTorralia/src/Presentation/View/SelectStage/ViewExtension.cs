/*
 * Lets any view in the stage select namespace call GetPresenter, which returns the Presenter of
 * that scene Controller's static Instance; the view argument is not read.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Torralia.Presentation.Presenter;

namespace JalsaTia.Torralia.Presentation.View.SelectStage
{
  /// <summary>
  /// View extension.
  /// </summary>
  public static class ViewExtension
  {
    public static SelectStagePresenter GetPresenter ( this IView view )
    {
      return Controller< Controller, SelectStagePresenter, SelectStagePresenter.Factory >.Instance.Presenter;
    }
  }
}
