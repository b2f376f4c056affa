using JalsaTia.Evreto.Presentation.Presenter;

namespace JalsaTia.Evreto.Presentation.View.Luggage
{
    /// <summary>
    /// Viewからの拡張メソッドを提供する静的クラス。
    /// </summary>
    public static class ViewExtension
    {
        /// <summary>
        /// Presenterを取得する。
        /// </summary>
        /// <param name="view">view。</param>
        public static LuggagePresenter GetPresenter(this CAFU.Core.Presentation.View.IView view) => Controller.Instance.Presenter;
    }
}
