/*
 * Analytics helper that supplies the pavilion name to the base FirebaseAnalytics class and logs
 * timeline events. Both overloads build one parameter array that starts with the pavilion and the
 * scene, optionally followed by a trigger, then any parameters the caller passes.
 */
using System.Linq;
using CAFU.Core.Domain.Model;
using JalsaTia.Common.FirebaseAnalytics.Manager;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Velnedex.Utility
{
	public class FirebaseAnalytics : FirebaseAnalytics<FirebaseAnalytics>
	{
		// Event names
		private const string EVENT_NAME_TIMELINE = "timeline";

		protected override string PavilionName
		{
			get
			{
				return "velnedex";
			}
		}

		public string GetPavilionName()
		{
			return PavilionName;
		}

		/// <summary>
		/// The pavilion and scene parameters always come first; Concat appends the caller's
		/// parameters after them in their given order.
		/// </summary>
		public void LogEventTimeline<TSceneName>(TSceneName sceneName, params Parameter[] parameters)
		{
			LogEvent(EVENT_NAME_TIMELINE,
				new Parameter[]
				{
					new ParameterPavilion(PavilionName),
					new ParameterScene<TSceneName>(sceneName)
				}.Concat(parameters).ToArray()
			);
		}

		/// <summary>
		/// Puts the trigger in front of the extra parameters and calls the other overload, so the
		/// final order is pavilion, scene, trigger, then the caller's parameters.
		/// </summary>
		public void LogEventTimeline<TSceneName>(TSceneName sceneName, string trigger, params Parameter[] parameters)
		{
			LogEventTimeline(sceneName,
				new Parameter[]
				{
					new ParameterTrigger(trigger)
				}.Concat(parameters).ToArray()
			);
		}
	}
}
