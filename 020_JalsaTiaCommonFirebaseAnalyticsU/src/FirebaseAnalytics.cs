/*
 * Wraps the Firebase Analytics static LogEvent call in a per-subclass singleton that stamps each
 * preset event with a pavilion name and a lowercased screen name. Each LogEventX method builds a
 * fixed leading array of parameters, appends the caller's extra parameters, and passes the result
 * to LogEvent. LogEvent then unwraps each nested Parameter into the Firebase parameter it built
 * when it was constructed. Overloads that take a trigger put a trigger parameter in front of the
 * extras and delegate to the plain overload, so the trigger always follows the fixed parameters.
 */
using Firebase.Analytics;
using System.Linq;

namespace JalsaTia.Common.FirebaseAnalytics.Utility
{
	using Firebase = global::Firebase;
	/// <summary>
	/// The self-referencing constraint lets Instance return the concrete subclass, and new()
	/// requires that subclass to have a public parameterless constructor.
	/// </summary>
	public abstract class FirebaseAnalytics<T> where T : FirebaseAnalytics<T>, new()
	{
		/// <summary>
		/// Static fields of a generic type exist once per closed type, so each subclass T keeps its
		/// own separate instance.
		/// </summary>
		private static T instance;
		private const string EVENT_NAME_SHOW = "show";
		private const string EVENT_NAME_TAP = "tap";
		private const string EVENT_NAME_BACK = "back";
		private const string EVENT_NAME_TIME = "time";
		private const string EVENT_NAME_SCORE = "score";
		private const string EVENT_NAME_EVALUATION = "evaluation";
		private const string EVENT_NAME_RESULT = "result";
		private const string PARAMETER_NAME_PAVILION = "pavilion";
		private const string PARAMETER_NAME_SCREEN = "screen";
		private const string PARAMETER_NAME_ITEM = "item";
		private const string PARAMETER_NAME_TRIGGER = "trigger";
		private const string PARAMETER_NAME_SECONDS = "seconds";
		private const string PARAMETER_NAME_SCORE = "score";
		private const string PARAMETER_NAME_EVALUATION = "evaluation";
		private const string PARAMETER_NAME_RESULT = "result";

		/// <summary>
		/// Read on every preset event call, so the subclass decides the pavilion value sent with
		/// each event.
		/// </summary>
		protected abstract string PavilionName { get; }

		protected FirebaseAnalytics()
		{
		}

		public static T Instance
		{
			get
			{
				// Created on first access; every later access returns that same object.
				if (FirebaseAnalytics<T>.instance == null) {
					instance = new T();
				}
				return instance;
			}
		}
		public void LogEvent(string name, params Parameter[] parameters)
		{
			// Extras are sent in the order given, after any fixed parameters the calling method
			// put in front of them.
			global::Firebase.Analytics.FirebaseAnalytics.LogEvent(name, parameters.Select(x => x.FirebaseParameter).ToArray());
		}
		public void LogEventShow<TSceneName>(TSceneName sceneName, params Parameter[] parameters)
		{
			LogEvent(EVENT_NAME_SHOW, new Parameter[]
			{
				new ParameterPavilion(PavilionName),
				new ParameterScene<TSceneName>(sceneName)
			}.Concat(parameters).ToArray());
		}
		/// <summary>
		/// For example, LogEventShow(scene, "menu", extra) sends "show" with pavilion, screen,
		/// trigger "menu", then extra.
		/// </summary>
		public void LogEventShow<TSceneName>(TSceneName sceneName, string trigger, params Parameter[] parameters)
		{
			LogEventShow<TSceneName>(sceneName, new Parameter[]
			{
				new ParameterTrigger(trigger),
			}.Concat(parameters).ToArray());
		}
		/// <summary>
		/// Sends "tap" with pavilion, screen and item first, followed by the caller's extras.
		/// </summary>
		public void LogEventTap<TSceneName>(TSceneName sceneName, string item, params Parameter[] parameters)
		{
			LogEvent(EVENT_NAME_TAP, new Parameter[]
			{
				new ParameterPavilion(PavilionName),
				new ParameterScene<TSceneName>(sceneName),
				new ParameterItem(item),
			}.Concat(parameters).ToArray());
		}
		/// <summary>
		/// The trigger becomes the first extra, so it is placed right after the item parameter.
		/// </summary>
		public void LogEventTap<TSceneName>(TSceneName sceneName, string item, string trigger, params Parameter[] parameters)
		{
			LogEventTap<TSceneName>(sceneName, item, new Parameter[]
			{
				new ParameterTrigger(trigger)
			}.Concat(parameters).ToArray());
		}
		public void LogEventBack<TSceneName>(TSceneName sceneName, params Parameter[] parameters)
		{
			LogEvent(EVENT_NAME_BACK, new Parameter[]
			{
				new ParameterPavilion(PavilionName),
				new ParameterScene<TSceneName>(sceneName)
			}.Concat(parameters).ToArray());
		}
		/// <summary>
		/// Seconds is sent as a double parameter, so fractional times are kept.
		/// </summary>
		public void LogEventTime<TSceneName>(TSceneName sceneName, double seconds, params Parameter[] parameters)
		{
			LogEvent(EVENT_NAME_TIME, new Parameter[]
			{
				new ParameterPavilion(PavilionName),
				new ParameterScene<TSceneName>(sceneName),
				new ParameterSeconds(seconds)
			}.Concat(parameters).ToArray());
		}
		public void LogEventScore<TSceneName>(TSceneName sceneName, long score, params Parameter[] parameters)
		{
			LogEvent(EVENT_NAME_SCORE, new Parameter[]
			{
				new ParameterPavilion(PavilionName),
				new ParameterScene<TSceneName>(sceneName),
				new ParameterScore(score)
			}.Concat(parameters).ToArray());
		}
		public void LogEventEvaluation<TSceneName>(TSceneName sceneName, long evaluation, params Parameter[] parameters)
		{
			LogEvent(EVENT_NAME_EVALUATION, new Parameter[]
			{
				new ParameterPavilion(PavilionName),
				new ParameterScene<TSceneName>(sceneName),
				new ParameterEvaluation(evaluation)
			}.Concat(parameters).ToArray());
		}
		/// <summary>
		/// The bool result is sent as a long, 1 or 0, through ParameterResult.
		/// </summary>
		public void LogEventResult<TSceneName>(TSceneName sceneName, bool result, params Parameter[] parameters)
		{
			LogEvent(EVENT_NAME_RESULT, new Parameter[]
			{
				new ParameterPavilion(PavilionName),
				new ParameterScene<TSceneName>(sceneName),
				new ParameterResult(result)
			}.Concat(parameters).ToArray());
		}
		/// <summary>
		/// For example, LogEventResult(scene, true, "retry") sends pavilion, screen, result 1, then
		/// trigger "retry".
		/// </summary>
		public void LogEventResult<TSceneName>(TSceneName sceneName, bool result, string trigger, params Parameter[] parameters)
		{
			LogEventResult<TSceneName>(sceneName, result, new Parameter[]
			{
				new ParameterTrigger(trigger)
			}.Concat(parameters).ToArray());
		}

		/// <summary>
		/// Holds a name and the Firebase parameter built from it. The protected constructor stores
		/// only the name, so subclasses must then assign a value through one of the setters, or
		/// FirebaseParameter stays unset.
		/// </summary>
		public class Parameter
		{
			protected Parameter(string name)
			{
				Name = name;
			}
			public Parameter(string name, double doubleValue) : this(name)
			{
				DoubleValue = doubleValue;
			}
			public Parameter(string name, long longValue) : this(name)
			{
				LongValue = longValue;
			}
			public Parameter(string name, string stringValue) : this(name)
			{
				StringValue = stringValue;
			}
			public Firebase.Analytics.Parameter FirebaseParameter { get; set; }
			private string Name { get; }
			/// <summary>
			/// These setters are write-only. Each replaces FirebaseParameter with a new one built
			/// from Name and the value's type, so Name must be set before any of them runs.
			/// </summary>
			protected double DoubleValue { set => FirebaseParameter = new Firebase.Analytics.Parameter(Name, value); }
			protected long LongValue { set => FirebaseParameter = new Firebase.Analytics.Parameter(Name, value); }
			protected string StringValue { set => FirebaseParameter = new Firebase.Analytics.Parameter(Name, value); }
		}
		protected class ParameterContentType : Parameter
		{
			/// <summary>
			/// Uses the Firebase predefined content-type parameter name instead of one of this
			/// class's own constants.
			/// </summary>
			private ParameterContentType() : base(Firebase.Analytics.FirebaseAnalytics.ParameterContentType) { }
			public ParameterContentType(string stringValue) : this() { StringValue = stringValue; }
		}
		protected class ParameterItemId : Parameter
		{
			private ParameterItemId() : base(Firebase.Analytics.FirebaseAnalytics.ParameterItemId) { }
			public ParameterItemId(long longValue) : this() { LongValue = longValue; }
		}
		protected class ParameterPavilion : Parameter
		{
			private ParameterPavilion() : base(PARAMETER_NAME_PAVILION) { }
			public ParameterPavilion(string stringValue) : this() { StringValue = stringValue; }
		}
		protected class ParameterScreen : Parameter
		{
			private ParameterScreen() : base(PARAMETER_NAME_SCREEN) { }
			public ParameterScreen(string stringValue) : this() { StringValue = stringValue; }
		}
		protected class ParameterScene<TSceneName> : Parameter
		{
			/// <summary>
			/// Shares the "screen" name with ParameterScreen but accepts any type. ToString() is
			/// lowercased, so an enum value Title is sent as "title", and a null sceneName throws
			/// here.
			/// </summary>
			private ParameterScene() : base(PARAMETER_NAME_SCREEN) { }
			public ParameterScene(TSceneName stringValue) : this() { StringValue = stringValue.ToString().ToLower(); }
		}
		protected class ParameterItem : Parameter
		{
			private ParameterItem() : base(PARAMETER_NAME_ITEM) { }
			public ParameterItem(string stringValue) : this() { StringValue = stringValue; }
		}
		protected class ParameterTrigger : Parameter
		{
			private ParameterTrigger() : base(PARAMETER_NAME_TRIGGER) { }
			public ParameterTrigger(string stringValue) : this() { StringValue = stringValue; }
		}
		protected class ParameterSeconds : Parameter
		{
			private ParameterSeconds() : base(PARAMETER_NAME_SECONDS) { }
			public ParameterSeconds(double doubleValue) : this() { DoubleValue = doubleValue; }
		}
		protected class ParameterScore : Parameter
		{
			private ParameterScore() : base(PARAMETER_NAME_SCORE) { }
			public ParameterScore(long longValue) : this() { LongValue = longValue; }
		}
		protected class ParameterEvaluation : Parameter
		{
			private ParameterEvaluation() : base(PARAMETER_NAME_EVALUATION) { }
			public ParameterEvaluation(long longValue) : this() { LongValue = longValue; }
		}
		protected class ParameterResult : Parameter
		{
			private ParameterResult() : base(PARAMETER_NAME_RESULT) { }
			/// <summary>
			/// Maps true to 1 and false to 0, since the Parameter base class offers no bool setter.
			/// </summary>
			public ParameterResult(bool boolValue) : this() { LongValue = boolValue ? 1 : 0; }
		}
	}
}

namespace JalsaTia.Common.FirebaseAnalytics.Service { }
