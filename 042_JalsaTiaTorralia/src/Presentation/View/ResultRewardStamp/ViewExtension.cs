/*
 * Lets any view in the reward stamp namespace call GetPresenter, which returns the Presenter of
 * that scene Controller's static Instance; the view argument is not read.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Torralia.Presentation.Presenter;

namespace JalsaTia.Torralia.Presentation.View.ResultRewardStamp
{
  /// <summary>
  /// View extension.
  /// </summary>
  public static class ViewExtension
  {
    public static ResultRewardStampPresenter GetPresenter ( this IView view )
    {
      return Controller< Controller, ResultRewardStampPresenter, ResultRewardStampPresenter.Factory >.Instance.Presenter;
    }
  }
}
