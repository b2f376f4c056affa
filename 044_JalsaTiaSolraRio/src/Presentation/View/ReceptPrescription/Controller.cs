/*
 * Prescription-scene controller plus its GetPresenter extension; on start it logs a show event,
 * then starts the scene through the presenter.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.Extra.Setting;
using JalsaTia.SolraRio.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolraRio.Utility;

namespace JalsaTia.SolraRio.Presentation.View.ReceptPrescription
{
	public class Controller : Controller<Controller, ReceptPrescriptionPresenter, ReceptPrescriptionPresenter.Factory>
    {
		protected override void OnAwake()
		{
			base.OnAwake();
            // Turns multi-touch off globally for this scene's input.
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
		public static ReceptPrescriptionPresenter GetPresenter(
            this IView view)
		{
            // Views in this namespace bind to this overload rather than the Recept one, because
            // extension lookup searches the enclosing namespace first.
            return Controller<Controller, ReceptPrescriptionPresenter, ReceptPrescriptionPresenter.Factory>.Instance.Presenter;
		}
	}
}
