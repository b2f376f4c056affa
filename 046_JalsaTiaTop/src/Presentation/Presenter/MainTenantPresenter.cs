/*
 * Handles the tenant scene, which MainPresenter loads additively. Back unloads that scene. Inquiry
 * logs a tap and opens the tenant offer through the external-link flow, labelled "top" and
 * "tenant".
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Top.Application.Enumerate;
using JalsaTia.Top.Domain.UseCase;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Top.Utility;

namespace JalsaTia.Top.Presentation.Presenter
{
	/// <summary>
	/// Main_TenantPresenter
	/// </summary>
	public partial class MainTenantPresenter :
		IExternalLinkHandlablePresenter
	{
		/// <summary>
		/// RoutingUseCase
		/// </summary>
		public IRoutingUseCase RoutingUseCase { get; private set; }

		/// <summary>
		/// TenantUseCase
		/// </summary>
		private ITenantUseCase TenantUseCase { get; set; }

		/// <summary>
		/// OnTapButtonBack
		/// </summary>
		public void OnTapButtonBack() =>
				RoutingUseCase.UnloadScene(SceneName.Main_Tenant);

		/// <summary>
		/// OnTapButtonInquiry
		/// </summary>
		public void OnTapButtonInquiry()
		{
			FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap("main_tenant", "button_inquiry");
			// OpenOfferToTenant runs only from the callback handed to OpenExternalLink, never
			// directly from the tap.
			this.OpenExternalLink(() =>
			{
				TenantUseCase.OpenOfferToTenant();
			}, "top", "tenant");
		}
	}
}
