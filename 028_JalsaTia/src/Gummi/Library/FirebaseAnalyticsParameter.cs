/*
 * Wraps Firebase Analytics parameters: the name is fixed at construction, and a typed value is set
 * afterwards. Each value setter builds a new Firebase parameter from the stored name. Subclasses
 * preset the name, either a Firebase constant or "pavilion", "screen", "item" or "trigger", and
 * take the value in a constructor. The wrapper's LogEvent reads FirebaseParameter from each
 * instance.
 */
namespace JalsaTia.Gummi.Library
{
    /// <summary>
    /// 内部データ型はイベントで送信できる値に対応しているFirebaseのパラメータをカスタマイズしたクラス
    /// </summary>
    public partial class FirebaseAnalytics
    {
        public class Parameter
        {
            /// <summary>
            /// Stays null until a value setter runs, so Parameter(name) alone yields no Firebase
            /// parameter.
            /// </summary>
            public Firebase.Analytics.Parameter FirebaseParameter;
            public string Name;

            public Parameter(string name)
            {
                Name = name;
            }

            /// <summary>
            /// Chains to this(name) first, so Name is set before LongValue builds the parameter
            /// with it.
            /// </summary>
            public Parameter(string name, long longValue) : this(name)
            {
                LongValue = longValue;
            }

            /// <summary>
            /// The value properties are write-only. The last one set wins, e.g. StringValue = "a"
            /// then LongValue = 3 leaves a long parameter holding 3.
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
            public ParameterContentType() : base(Firebase.Analytics.FirebaseAnalytics.ParameterContentType) { }
            /// <summary>
            /// this() sets the preset name before StringValue is applied, so the built parameter
            /// carries that name.
            /// </summary>
            public ParameterContentType(string stringValue) : this()
            {
                StringValue = stringValue;
            }
        }

        public class ParameterItemId : Parameter
        {
            public ParameterItemId() : base(Firebase.Analytics.FirebaseAnalytics.ParameterItemId) { }
            public ParameterItemId(long longValue) : this()
            {
                LongValue = longValue;
            }
        }

        public class ParameterPavilion : Parameter
        {
            /// <summary>
            /// The custom names here must match the keys the analytics reports expect.
            /// </summary>
            public ParameterPavilion() : base("pavilion") { }
            public ParameterPavilion(string stringValue) : this()
            {
                StringValue = stringValue;
            }
        }

        public class ParameterScreen : Parameter
        {
            public ParameterScreen() : base("screen") { }
            public ParameterScreen(string stringValue) : this()
            {
                StringValue = stringValue;
            }
        }

        public class ParameterItem : Parameter
        {
            public ParameterItem() : base("item") { }
            public ParameterItem(string stringValue) : this()
            {
                StringValue = stringValue;
            }
        }

        public class ParameterTrigger : Parameter
        {
            public ParameterTrigger() : base("trigger") { }
            public ParameterTrigger(string stringValue) : this()
            {
                StringValue = stringValue;
            }
        }

    }
}
