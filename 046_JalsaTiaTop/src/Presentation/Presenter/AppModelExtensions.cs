/*
 * Launches the app behind an app model through ApplicationLauncher, passing its custom-scheme
 * launch URL together with a Failover store-page URL.
 */
using ExtraUniRx;
using JalsaTia.Top.Application.Enumerate;
using JalsaTia.Top.Data.Entity;
using JalsaTia.Top.Domain.Model;
using JalsaTia.Top.Domain.UseCase;
using JalsaTia.Top.Utility;
using UnityEngine;

namespace JalsaTia.Top.Presentation.Presenter
{
	/// <summary>
	/// AppModelExtensions
	/// </summary>
	public static class AppModelExtensions
	{
		/// <summary>
		/// Launch
		/// </summary>
		/// <param name="appModel">appModel</param>
		public static void Launch(this IAppModel appModel)
		{
			// The first argument is the AppLaunch URL and the second is the Failover URL, both
			// built by the extension in this namespace.
			ApplicationLauncher.OpenURL(appModel.AppIdentifierEntity.CreateURL(AppIdentifierEntityExtensions.URLType.AppLaunch), appModel.AppIdentifierEntity.CreateURL(AppIdentifierEntityExtensions.URLType.Failover));
		}
	}
}
