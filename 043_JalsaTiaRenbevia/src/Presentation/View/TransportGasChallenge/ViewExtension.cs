/*
 * Gives each IView in this namespace the challenge presenter held by the singleton controller.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Presentation.Presenter;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasChallenge
{
    /// <summary>
    /// 大人コントローラに関するビューの拡張メソッドを提供する。
    /// </summary>
    public static class ViewExtension
    {
        /// <summary>
        /// プレゼンターを取得する。
        /// </summary>
        /// <param name="view">ビュー</param>
        /// <returns>プレゼンター</returns>
        public static TransportGasChallengePresenter GetPresenter(this IView view)
        {
            // Reads the static Controller Instance on every call instead of caching the presenter.
            return Controller<Controller, TransportGasChallengePresenter, TransportGasChallengePresenter.Factory>.Instance
                .Presenter;
        }
    }
}
