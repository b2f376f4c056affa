/*
 * Thin wrappers that forward each call to a static method on one of two Android Java classes
 * through Unity's JNI bridge. Each returns the Java result converted to the C# type given to
 * CallStatic. No state is kept between calls, and arguments pass through unchanged.
 */
using UnityEngine;

namespace ZennoVik.Utilities
{
	public class NativeDevice
	{
		/// <summary>
		/// Each read builds a fresh AndroidJavaClass handle, so every wrapper call looks the Java
		/// class up again; the empty setter makes assignments do nothing.
		/// </summary>
		private static AndroidJavaClass deviceUtil
		{
			get
			{
				return new AndroidJavaClass("tv.zennovik.lib.unity.deviceutil.Manager");
			}
			set
			{
			}
		}

		private static AndroidJavaClass led
		{
			get
			{
				return new AndroidJavaClass("tv.zennovik.lib.unity.led.Manager");
			}
			set
			{
			}
		}

		public static string GetUniqueInstallationIdentifier()
		{
			return deviceUtil.CallStatic<string>("getUniqueInstallationIdentifier");
		}

		public static string GetDeviceName()
		{
			return deviceUtil.CallStatic<string>("getDeviceName");
		}

		public static long GetAvailableStorageSize()
		{
			return deviceUtil.CallStatic<long>("getAvailableStorageSize");
		}

		public static string GetApplicationIdentifier()
		{
			return deviceUtil.CallStatic<string>("getApplicationIdentifier");
		}

		public static string GetApplicationVersionLogical()
		{
			return deviceUtil.CallStatic<string>("getApplicationVersionLogical");
		}

		public static string GetApplicationVersionPhysical()
		{
			return deviceUtil.CallStatic<string>("getApplicationVersionPhysical");
		}

		public static bool OpenURL(string url1, string url2)
		{
			return deviceUtil.CallStatic<bool>("openURL", url1, url2);
		}

		public static void LightOn()
		{
			// A single Java method handles both directions, chosen by the boolean argument.
			led.CallStatic("toggleLED", true);
		}

		public static void LightOff()
		{
			led.CallStatic("toggleLED", false);
		}

		public static string GetIntentExtraString(string extraKey, bool clearExtra = false)
		{
			// Both the key and the clearExtra flag are passed straight to the Java method of the
			// same name.
			return deviceUtil.CallStatic<string>("getIntentExtraString", extraKey, clearExtra);
		}

		public static bool GetIntentExtraBoolean(string extraKey, bool clearExtra = false)
		{
			return deviceUtil.CallStatic<bool>("getIntentExtraBoolean", extraKey, clearExtra);
		}

		public static int GetIntentExtraInt(string extraKey, bool clearExtra = false)
		{
			return deviceUtil.CallStatic<int>("getIntentExtraInt", extraKey, clearExtra);
		}
	}
}
