using ZennoVik;
using ZennoVik.Assemblies.Core;
using UnityEngine;

namespace ZennoVik.Behaviours
{
	/// <summary>
	/// Polls the predicate every frame and hands any non-null result to the handler.
	/// </summary>
	public class LaunchParameterWatcher : Base
	{
		/// <summary>
		/// Callback predecate.
		/// </summary>
		/// <returns>Returns object once deeplink request has handled, null otherwise.</returns>
		public delegate object CallbackPredecate();
		/// <summary>
		/// Callback predecate.
		/// </summary>
		/// <param name="data">Invate request data.</param>
		public delegate void OnDetectLaunchParameter(object data);

		CallbackPredecate _callbackPredecate;
		OnDetectLaunchParameter _onDetectLaunchParameter;
		bool _suicide;
     	
		#region Methods

		
		/// <summary>
		/// Add LaunchParameterWatcher component to specified assembly.
		/// </summary>
		public static LaunchParameterWatcher AddComponentTo(Base assembly, CallbackPredecate callbackPredecate, OnDetectLaunchParameter onDetectLaunchParameter, bool suicide=false)
		{
			var watcher = assembly.gameObject.AddComponent<LaunchParameterWatcher>();
			watcher._callbackPredecate = callbackPredecate;
			watcher._onDetectLaunchParameter = onDetectLaunchParameter;
			watcher._suicide = suicide;
			return watcher;
		}
		#endregion
		
		#region Unity methods
		public void Update()
		{
			// Stays idle until both callbacks are set, so a component added by other means does
			// nothing.
			if( null == _onDetectLaunchParameter || null == _callbackPredecate)
			{
				return;
			}
			var watcher = _callbackPredecate();
			if( null != watcher)
			{
				_onDetectLaunchParameter(watcher);
				// With suicide set, the handler runs once; otherwise it runs on every frame that
				// the predicate returns non-null.
				if( _suicide)
				{
					Destroy(this);
				}
			}
			
			
		}
		#endregion


	}
}
