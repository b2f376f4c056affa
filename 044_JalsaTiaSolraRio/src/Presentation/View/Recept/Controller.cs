/*
 * Reception-scene controller plus the GetPresenter extension that views in this namespace use to
 * reach the scene's presenter.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.Extra.Setting;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolraRio.Utility;
using JalsaTia.SolraRio.Presentation.Presenter;

namespace JalsaTia.SolraRio.Presentation.View.Recept
{
	public class Controller : Controller<Controller, ReceptPresenter, ReceptPresenter.Factory>
    {
		protected override void OnAwake()
		{
			base.OnAwake();
            // This is a global Unity setting, so while it is off only a single touch is reported.
            Input.multiTouchEnabled = false;
		}

		protected override void OnStart()
		{
			base.OnStart();
            FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
			this.GetPresenter().StartScene();
		}
	}

	public static class ViewExtension
	{
		public static ReceptPresenter GetPresenter(
           this IView view)
		{
			// The view argument only makes this an IView extension; the presenter comes from the
			// controller's static Instance.
			return Controller<Controller, ReceptPresenter, ReceptPresenter.Factory>.Instance.Presenter;
		}
	}
}
