/*
 * Gives any grading view the grading presenter held by the Controller's static Instance, whichever
 * view calls it.
 */
using JalsaTia.Solbevio.Presentation.Presenter.Grading;
using UnityEngine;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Solbevio.Presentation.View.Grading
{
    public static class ViewExtention
    {
        public static GradingPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, GradingPresenter, GradingPresenter.Factory>.Instance.Presenter;
        }
    }
}
