/*
 * Lets any view reach the map's MapPresenter through the Controller singleton.
 */
namespace JalsaTia.Solbevio.Presentation.View.Map
{
  using CAFU.Core.Presentation.View;

  /// <summary>
  /// 各ユースケースをViewで使用するための拡張メソッド
  /// </summary>
  public static class ViewExtention
  {
    /// <summary>
    /// The calling view itself is not used.
    /// </summary>
    public static JalsaTia.Solbevio.Presentation.Presenter.Map.MapPresenter GetPresenter(this IView view)
    {
      return Controller.Instance.Presenter;
    }
  }
}
