/*
 * Builds the URL that opens another app, or its store page as a fallback, from an app identifier
 * entity. AppLaunch gives a custom-scheme URL made from the bundle identifier. Failover gives the
 * Play Store page on Android, and otherwise an App Store page, using the app-bundle path when the
 * entity's Type is Bundle.
 */
using JalsaTia.Top.Application.Enumerate;
using JalsaTia.Top.Data.Entity;
using System;
using UnityEngine;

namespace JalsaTia.Top.Presentation.Presenter
{
	/// <summary>
	/// AppIdentifierEntityExtensions
	/// </summary>
	public static class AppIdentifierEntityExtensions
	{
		/// <summary>
		/// URLType
		/// </summary>
		public enum URLType
		{
			AppLaunch,
			Failover,
		}

		/// <summary>
		/// CreateURL
		/// </summary>
		/// <param name="appIdentifierEntity">IAppIdentifierEntity</param>
		/// <param name="urlType">URLType</param>
		/// <returns>string</returns>
		public static string CreateURL(this IAppIdentifierEntity appIdentifierEntity, URLType urlType)
		{
			if (urlType == URLType.AppLaunch)
				return string.Format("{0}:///", appIdentifierEntity.BundleIdentifier);
			// Every urlType other than AppLaunch reaches this point. The platform is tested before
			// AppType, so on Android a Bundle-type entity still gets the Play Store link built
			// from PackageName.
			if (UnityEngine.Application.platform == RuntimePlatform.Android)
				return string.Format("https://play.google.com/store/apps/details?id={0}", appIdentifierEntity.PackageName);
			if (appIdentifierEntity.Type == AppType.Bundle)
				return string.Format("https://itunes.apple.com/jp/app-bundle/id{0}?mt=8", appIdentifierEntity.AppleID);
			return string.Format("https://itunes.apple.com/jp/app/id{0}?mt=8", appIdentifierEntity.AppleID);
		}
	}
}
