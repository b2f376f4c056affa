/*
 * Wraps Firebase Analytics logging for the academy screens. Parameter pairs a name with a Firebase
 * parameter that is built when one of its value setters runs, and its subclasses fix the name.
 * Each public log method builds a list that starts with its fixed parameters, appends any caller
 * extras in the order given, and passes it to LogEvent, which unwraps the Firebase parameters and
 * sends one event. The show, tap, back, start, clear and result events start with pavilion and
 * screen, while the select-content and tutorial events start with content type and item.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Firebase.Analytics;

namespace JalsaTia.Academy.Library
{
    public class FirebaseAnalytics
    {
        /// <summary>
        /// Name is fixed at construction. FirebaseParameter stays null until a value setter runs,
        /// and each later set replaces it, so only the last value assigned is sent.
        /// </summary>
        public class Parameter
        {
            public string Name;
            public Firebase.Analytics.Parameter FirebaseParameter;

            public Parameter(string name)
            {
                Name = name;
            }
            /// <summary>
            /// The ad hoc numeric parameters use this constructor: package_id, stage_id, retry,
            /// star and count.
            /// </summary>
            public Parameter(string name, long longValue) : this(name)
            {
                LongValue = longValue;
            }
            /// <summary>
            /// The value setters are write-only. Each builds a new Firebase parameter under Name
            /// with the matching value type: double, long or string.
            /// </summary>
            public double DoubleValue
            {
                set
                {
                    FirebaseParameter = new Firebase.Analytics.Parameter(Name, value);
                }
            }
            public long LongValue
            {
                set
                {
                    FirebaseParameter = new Firebase.Analytics.Parameter(Name, value);
                }
            }
            public string StringValue
            {
                set
                {
                    FirebaseParameter = new Firebase.Analytics.Parameter(Name, value);
                }
            }
        }
        public class ParameterContentType : Parameter
        {
            /// <summary>
            /// The name comes from Firebase's predefined content-type constant, so it lines up with
            /// the standard event parameter. The item name and item id classes below work the same
            /// way.
            /// </summary>
            public ParameterContentType() : base(Firebase.Analytics.FirebaseAnalytics.ParameterContentType)
            {
            }
            public ParameterContentType(string stringValue) : this()
            {
                StringValue = stringValue;
            }
        }
        public class ParameterItemName : Parameter
        {
            public ParameterItemName() : base(Firebase.Analytics.FirebaseAnalytics.ParameterItemName)
            {
            }
            public ParameterItemName(string stringValue) : this()
            {
                StringValue = stringValue;
            }
        }
        public class ParameterItemId : Parameter
        {
            public ParameterItemId() : base(Firebase.Analytics.FirebaseAnalytics.ParameterItemId)
            {
            }
            public ParameterItemId(long longValue) : this()
            {
                LongValue = longValue;
            }
        }

        /// <summary>
        /// The pavilion, screen, item and trigger parameters use plain custom names rather than
        /// Firebase constants.
        /// </summary>
        public class ParameterPavilion : Parameter
        {
            public ParameterPavilion() : base("pavilion")
            {
            }
            public ParameterPavilion(string stringValue) : this()
            {
                StringValue = stringValue;
            }
        }
        public class ParameterScreen : Parameter
        {
            public ParameterScreen() : base("screen")
            {
            }
            public ParameterScreen(string stringValue) : this()
            {
                StringValue = stringValue;
            }
        }

        public class ParameterItem : Parameter
        {
            public ParameterItem() : base("item")
            {
            }
            public ParameterItem(string stringValue) : this()
            {
                StringValue = stringValue;
            }
        }
        public class ParameterTrigger : Parameter
        {
            public ParameterTrigger() : base("trigger")
            {
            }
            public ParameterTrigger(string stringValue) : this()
            {
                StringValue = stringValue;
            }
        }

        /// <summary>
        /// Sends the FirebaseParameter of each wrapper in the order given, so the array sent has
        /// one entry per element of parameters.
        /// </summary>
        public static void LogEvent(string name, params Parameter[] parameters)
        {
            var parameterList = new List<Firebase.Analytics.Parameter>();
            parameters.ToList().ForEach(x =>
            {
                parameterList.Add(x.FirebaseParameter);
            });
            Firebase.Analytics.FirebaseAnalytics.LogEvent(name, parameterList.ToArray());
        }

        /// <summary>
        /// Builds a select-content event with content type first, then item name, then any extras.
        /// ButtonGummi logs ("academy_content", "gummi") through this overload.
        /// </summary>
        public static void LogEventSelectContent(string contentType, string itemName, params Parameter[] parameters)
        {
            LogEvent(Firebase.Analytics.FirebaseAnalytics.EventSelectContent, CreateParametersForContent(contentType, itemName, parameters));
        }
        /// <summary>
        /// Same event, but keyed by a numeric item id instead of an item name.
        /// </summary>
        public static void LogEventSelectContent(string contentType, long itemId, params Parameter[] parameters)
        {
            LogEvent(Firebase.Analytics.FirebaseAnalytics.EventSelectContent, CreateParametersForContent(contentType, itemId, parameters));
        }

        /// <summary>
        /// Tutorial begin and tutorial complete reuse the content-type plus item-id layout under
        /// Firebase's tutorial event names.
        /// </summary>
        public static void LogEventTutorialBegin(string contentType, long itemId, params Parameter[] parameters)
        {
            LogEvent(Firebase.Analytics.FirebaseAnalytics.EventTutorialBegin, CreateParametersForContent(contentType, itemId, parameters));
        }
        public static void LogEventTutorialComplete(string contentType, long itemId, params Parameter[] parameters)
        {
            LogEvent(Firebase.Analytics.FirebaseAnalytics.EventTutorialComplete, CreateParametersForContent(contentType, itemId, parameters));
        }

        /// <summary>
        /// Extras follow pavilion and screen. Title.Container.Show passes ("academy", "title"), so
        /// its show event carries only those two parameters.
        /// </summary>
        public static void LogEventShow(string pavilion, string screen, params Parameter[] parameters)
        {
            List<Parameter> parameterList = CreateParametersForPavilionScreen(pavilion, screen);
            parameters.ToList().ForEach(parameter =>
            {
                parameterList.Add(parameter);
            });
            LogEvent("show", parameterList.ToArray());
        }

        /// <summary>
        /// Puts the trigger first among the extras and defers to the overload above. The final
        /// order is pavilion, screen, trigger, then the caller's extras.
        /// </summary>
        public static void LogEventShow(string pavilion, string screen, string trigger, params Parameter[] parameters)
        {
            List<Parameter> parameterList = new List<Parameter>();
            parameterList.Add(new ParameterTrigger(trigger));
            parameters.ToList().ForEach(parameter => 
            {
                parameterList.Add(parameter);
            });
            LogEventShow(pavilion, screen, parameterList.ToArray());
        }

        /// <summary>
        /// The order is pavilion, screen, item, then extras. ButtonStart's tap with ("academy",
        /// "title", "start") sends exactly three parameters.
        /// </summary>
        public static void LogEventTap(string pavilion, string screen, string item, params Parameter[] parameters)
        {
            var parameterList = CreateParametersForPavilionScreen(pavilion, screen);
            parameterList.Add(new ParameterItem(item));
            parameters.ToList().ForEach(x =>
            {
                parameterList.Add(x);
            });
            LogEvent("tap", parameterList.ToArray());
        }

        /// <summary>
        /// タップイベントログ送信（指のすべりによる意図しないタップ用）
        /// </summary>
        /// <param name="pavilion">Pavilion.</param>
        /// <param name="screen">Screen.</param>
        /// <param name="item">Item.</param>
        /// <param name="trigger">Trigger.</param>
        public static void LogEventTap(string pavilion, string screen, string item, string trigger)
        {
            // The trigger is passed as an extra, so the final order is pavilion, screen, item,
            // trigger.
            var parameterList = new List<Parameter>();
            parameterList.Add(new ParameterTrigger(trigger));
            LogEventTap(pavilion, screen, item, parameterList.ToArray());
        }

        /// <summary>
        /// Root logs this event with ("academy", "title") when the Escape key is pressed, so no
        /// extras follow pavilion and screen.
        /// </summary>
        public static void LogEventBack(string pavilion, string screen, params Parameter[] parameters)
        {
            var parameterList = CreateParametersForPavilionScreen(pavilion, screen);
            parameters.ToList().ForEach(x =>
            {
                parameterList.Add(x);
            });
            LogEvent("back", parameterList.ToArray());
        }

        /// <summary>
        /// start イベントログ送信（開始用）
        /// </summary>
        /// <param name="pavilion">Pavilion.</param>
        /// <param name="screen">Screen.</param>
        /// <param name="packageId">Package Id.</param>
        /// <param name="stageId">Stage Id.</param>
        public static void LogEventStart(string pavilion, string screen, long packageId, long stageId)
        {
            // Start and clear share the layout pavilion, screen, package_id, stage_id. With
            // packageId 3 and stageId 5, the last two are sent as the long values 3 and 5.
            var parameterList = CreateParametersForPavilionScreenWithIds(pavilion, screen, packageId, stageId);
            LogEvent("start", parameterList.ToArray());
        }

        /// <summary>
        /// clear イベントログ送信（正解用）
        /// </summary>
        /// <param name="pavilion">Pavilion.</param>
        /// <param name="screen">Screen.</param>
        /// <param name="packageId">Package Id.</param>
        /// <param name="stageId">Stage Id.</param>
        public static void LogEventClear(string pavilion, string screen, long packageId, long stageId)
        {
            var parameterList = CreateParametersForPavilionScreenWithIds(pavilion, screen, packageId, stageId);
            LogEvent("clear", parameterList.ToArray());
        }

        /// <summary>
        /// result イベントログ送信（クリア結果用）
        /// </summary>
        /// <param name="pavilion">Pavilion.</param>
        /// <param name="screen">Screen.</param>
        /// <param name="packageId">Package Id.</param>
        /// <param name="stageId">Stage Id.</param>
        /// <param name="retryCount">Retry count.</param>
        /// <param name="starCount">Star count.</param>
        /// <param name="moveCount">Move count.</param>
        public static void LogEventResult(string pavilion, string screen, long packageId, long stageId, long retryCount, long starCount, long moveCount)
        {
            // Appends retry, star and count after the four shared parameters, for seven parameters
            // in total.
            var parameterList = CreateParametersForPavilionScreenWithIds(pavilion, screen, packageId, stageId);
            parameterList.Add(new Parameter("retry", retryCount));
            parameterList.Add(new Parameter("star", starCount));
            parameterList.Add(new Parameter("count", moveCount));
            LogEvent("result", parameterList.ToArray());
        }

        //----
        // Private static method
        //---

        static Parameter[] CreateParametersForContent(string contentType, string itemName, params Parameter[] parameters)
        {
            // The two fixed content parameters come first, and the caller's extras follow in their
            // given order.
            var parameterList = new List<Parameter>();
            parameterList.Add(new ParameterContentType(contentType));
            parameterList.Add(new ParameterItemName(itemName));
            parameters.ToList().ForEach(x =>
            {
                parameterList.Add(x);
            });
            return parameterList.ToArray();
        }

        static Parameter[] CreateParametersForContent(string contentType, long itemId, params Parameter[] parameters)
        {
            var parameterList = new List<Parameter>();
            parameterList.Add(new ParameterContentType(contentType));
            parameterList.Add(new ParameterItemId(itemId));
            parameters.ToList().ForEach(x =>
            {
                parameterList.Add(x);
            });
            return parameterList.ToArray();
        }

        /// <summary>
        /// Returns a new mutable list on each call, so callers can append to it without affecting
        /// any other event.
        /// </summary>
        static List<Parameter> CreateParametersForPavilionScreen(string pavilion, string screen)
        {
            List<Parameter> list = new List<Parameter>();
            list.Add(new ParameterPavilion(pavilion));
            list.Add(new ParameterScreen(screen));
            return list;
        }

        static List<Parameter> CreateParametersForPavilionScreenWithIds(string pavilion, string screen, long packageId, long stageId)
        {
            // Start, clear and result all build on this pavilion and screen pair, so those events
            // share the same first two parameters.
            List<Parameter> list = CreateParametersForPavilionScreen(pavilion, screen);
            list.Add(new Parameter("package_id", packageId));
            list.Add(new Parameter("stage_id", stageId));
            return list;
        }

    }
}
