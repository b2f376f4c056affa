/*
 * Gives every result view the same ResultPresenter, the one held by the static
 * Controller.Instance.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Elnotra.Data.Container;
using JalsaTia.Elnotra.Presentation.Presenter;
using JalsaTia.Elnotra.Utility;
using UniRx;
using UnityEngine;

namespace JalsaTia.Elnotra.Presentation.View.Result
{
    public static class ViewExtension
    {
        public static ResultPresenter GetPresenter(this IView view)
        {
            return View.Result.Controller.Instance.Presenter;
        }
    }
}
