/*
 * Gives any IView in this namespace, such as the clouds, the flight presenter; the receiver is
 * ignored and the singleton Controller's presenter is returned.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Presentation.Presenter;

namespace JalsaTia.Evreto.Presentation.View.Flight
{
    /// <summary>
    /// Viewの拡張クラス.
    /// </summary>
    public static class ViewExtension
    {
        /// <summary>
        /// Presenterを取得する.
        /// </summary>
        /// <returns>Presenter</returns>
        public static FlightPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
