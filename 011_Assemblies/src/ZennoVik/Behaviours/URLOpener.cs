/*
 * Opens a URL when the pointer goes down on a Rect assembly, optionally through UI.ChildLock. The
 * open runs as a coroutine that tries the normal URL and waits one second. If no application pause
 * was seen in that time and HTTP reports a connection, it then opens the failover URL. Without a
 * connection it shows a network error dialog instead. While the coroutine runs, the assembly stops
 * receiving events.
 */
using ZennoVik.Utilities;
using ZennoVik.Assemblies.Core;
using UnityEngine;
using UnityEngine.EventSystems;
using ZennoVik.UI.ChildLock;
using Application = UnityEngine.Application;

namespace ZennoVik.Behaviours
{
	public class URLOpener : Base
	{
		/// <summary>
		/// Set by OnApplicationPause; a pause after an open is treated as the URL having left the
		/// app.
		/// </summary>
		private bool _succeedOpenURL = false;
		private bool _handleEventSystem = true;
		private bool _useChildLock = true;
		private string _urlNormal = string.Empty;
		private string _urlFailover = string.Empty;
		
		public static URLOpener AddComponentTo(ZennoVik.Assemblies.Core.Rect assembly, string urlNormal, string urlFailover, bool handleEventSystem = true, bool useChildLock = true)
		{
			URLOpener instance = assembly.gameObject.AddComponent<URLOpener>();
			instance.assembly = assembly;

			if (!string.IsNullOrEmpty(urlNormal))
			{
				instance._urlNormal = urlNormal;
				instance._urlFailover = urlFailover;
			}
			else
			{
				// With no normal URL, the failover becomes the only URL and the failover slot
				// stays empty, so at most one open is attempted.
				instance._urlNormal = urlFailover;
			}
			
			instance._handleEventSystem = handleEventSystem;
			instance._useChildLock = useChildLock;
			
			if (instance._handleEventSystem)
			{
				((ZennoVik.Assemblies.Core.Rect)instance.assembly).AddEventHandler(EventTriggerType.PointerDown, instance.DidPointerDown);
			}
			
			return instance;
		}

		public void DidPointerDown(PointerEventData e)
		{
			if (_useChildLock)
			{
				ZennoVik.Utilities.UI.ChildLock(delegate { OpenURL(); }, null);
			}
			else
			{
				OpenURL();
			}
		}
		
		public void OpenURL()
		{
			_succeedOpenURL = false;
			
			if (_handleEventSystem)
			{
				((ZennoVik.Assemblies.Core.Rect)assembly).eventReceivable = false;
			}
			
			StartCoroutine(_OpenURLCoroutine());
		}

		private System.Collections.IEnumerator _OpenURLCoroutine()
		{
			if (!string.IsNullOrEmpty(_urlNormal) && !_succeedOpenURL)
			{
				// This literal skips the first open and the one-second wait, going straight to the
				// failover check.
				if ("___dummy___" != _urlNormal)
				{
					Application.OpenURL(_urlNormal);
					yield return new WaitForSeconds(1);
				}

				if (HTTP.isConnected)
				{
					if (!string.IsNullOrEmpty(_urlFailover) && !_succeedOpenURL)
					{
						Application.OpenURL(_urlFailover);
					}
				}
				else
				{
					ZennoVik.Utilities.UI.ShowNetworkErrorDialog();
				}
			}

			// Events are restored even when both URLs are empty and nothing was opened.
			if (_handleEventSystem)
			{
				((ZennoVik.Assemblies.Core.Rect)assembly).eventReceivable = true;
			}
		}
		
		public void OnApplicationPause(bool pauseState)
		{
			// Unity calls this with true when the application pauses; the flag is only cleared
			// again by the next OpenURL.
			if (pauseState && !_succeedOpenURL)
			{
				_succeedOpenURL = true;
			}
		}
	}
}
