/*
 * Drives the splash screen. After the base Perform it records the screen for Firebase analytics
 * and runs a named sequence. The sequence registers the device and notifications, creates the
 * Logo, and waits until the logo has performed and finished. It then logs a Flurry launch event if
 * connected, waits 1.5 seconds, and hands off through didFinish. The static instance is set in
 * Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Utilities;
using UnityModule;

namespace ZennoVik.UI.Splash
{
	//------------------------------------------------------------------------------------------------------------------------------
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		public delegate void DidFinishDelegate();

		//--------------------------------------------------------------------------------------------------------------------------
		private static Container _instance = null;
		public Container.DidFinishDelegate didFinish;
		/// <summary>
		/// Set by the sequence's second step and read by the later wait and cleanup steps.
		/// </summary>
		Logo logo;

		//--------------------------------------------------------------------------------------------------------------------------
		public Container() { }

		public static Container instance { get { return _instance; } }
		public override void Awake()
		{
			_instance = this;
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
				{
					return true;
				}
			);
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			SingletonMonoBehaviour<Firebase.Utility.LifecycleHandler>.Instance.SetCurrentPavilionAndScreen("top", "splash");
			Firebase.Analytics.FirebaseAnalytics.LogEvent("show",
				new Firebase.Analytics.Parameter("pavilion", "top"),
				new Firebase.Analytics.Parameter("screen", "splash"));

			sequence.Init("Initialize", false, -1).
			Add(() =>
				{
					API.RegisterUserDevice();
					StartCoroutine(Utilities.Application.RegisterNotification());
				}
			).
			Add(() =>
				{
					logo = Instantiate<Logo>();
				}
			).
			WaitForResult(() =>
				{
					// The sequence stays at this step until the logo has both run Perform and
					// finished its animation.
					return logo.performed && logo.IsFinished();
				}
			).
			Add(() =>
				{
					// Flurry is installed and the launch event logged only while HTTP reports a
					// connection.
					if (HTTP.isConnected)
					{
						FlurryManager.Install(() =>
							{
								FlurryManager.logEvent("Launch:App");
							}
						);
					}
				}
			).
			Wait(1.5f).
			Add(() =>
				{
					// If no didFinish callback is set, nothing is destroyed and the splash stays
					// on screen.
					if (didFinish != null)
					{
						// The logo is destroyed before the callback and the container after it, so
						// the callback runs while the container still exists.
						GameObject.Destroy(logo.gameObject);
						didFinish();
						GameObject.Destroy(gameObject);
					}
				}
			).
			Run();
		}
	}
}
