/*
 * Holds the ordered hamburger as a replaceable singleton whose type is drawn at random when it is
 * created. The sauce is derived from that type at the same moment. The remaining getters turn type
 * and sauce into a display name, a price and lowercase strings. Reset drops the instance, so the
 * next read of instance rolls a new hamburger.
 */
namespace Models.Pavilion02
{
	public class Hamburg : Base {
		public enum Type {
			Cheese,
			Demiglace,
			Egg,
			JapaneseStyle,
			Tomato,
			White,
		}

		/**
		 * SauceType
		 */
		public enum SauceType { 
			Demiglace, 
			JapaneseStyle, 
			Tomato, 
			White,
		}

		private Type _type;
		private SauceType _sauceType;

		//------------------------------------ 
		//  Static Fields
		//------------------------------------
		
		// コンストラクタは onAwakeシングルトン管理
		private static Hamburg _instance;

		//------------------------------------ 
		//  蚭定
		//------------------------------------
		
		/**
		 * コンストラクタ
		 */
		private Hamburg ()
		{
		}

		/**
		 * ハンバヌグの皮類
		 * @return Type
		 */
		public Type type {
			get {
				return _type;
			}
			set {
				if (_type != value) {
					_type = value;
				}
			}
		}

		/**
		 * ハンバヌグの皮類の文字列
		 * @return string
		 */
		public string typeString {
			get{ 
				return type.ToString ();
			}
		}

		/**
		 * ハンバヌグの皮類の文字列（小文字プリフィックス）
		 * @return string
		 */
		public string typeLowerString {
			get{ 
				// Example: JapaneseStyle gives japanesestyle.
				return typeString.ToLower ();
			}
		}

		/**
		 * ハンバヌグの名前
		 * @return string ハンバヌグの名前
		 */
		public string name {
			get {
				// Display names are two lines split by a newline; values outside the six types
				// give an empty string.
				switch (type) {
				case Type.Demiglace:
					return "デミグラスソース\nハンバーグ";
				case Type.Egg:
					return "エッグデミグラス\nソースハンバーグ";
				case Type.JapaneseStyle:
					return "和風おろし\nハンバーグ";
				case Type.Cheese:
					return "チーズトマトソース\nハンバーグ";
				case Type.Tomato:
					return "トマトソース\nハンバーグ";
				case Type.White:
					return "ホワイトソース\nハンバーグ";
				default:
					return string.Empty;
				}
			}
		}

		/**
		 * ハンバヌグの倀段
		 * @return int ハンバヌグの倀段
		 */
		public int price {
			get {
				// Egg costs 400 and every other type costs 600; any unlisted value gives 0.
				switch (type) {
				case Type.Cheese:
					return 600;
				case Type.Demiglace:
					return 600;
				case Type.Egg:
					return 400;
				case Type.JapaneseStyle:
					return 600;
				case Type.Tomato:
					return 600;
				case Type.White:
					return 600;
				default:
					return 0;
				}
			}
		}

		/**
		 * ゜ヌスのタむプ
		 * @return SauceType ゜ヌスのタむプ
		 */
		public SauceType sauceType {
			get {
				return _sauceType;
			}
			set {
				if (_sauceType != value) {
					_sauceType = value;
				}
			}
		}

		/**　
		 * ゜ヌスのタむプの文字列
		 * @return string ゜ヌスのタむプの文字列
		 */
		public string sauceTypeString {
			get {
				return sauceType.ToString ();
			}
		}

		/**
		 * ゜ヌスのタむプの文字列（小文字）
		 * @return string ゜ヌスのタむプの文字列（小文字）
		 */
		public string sauceTypeLowerString {
			get {
				return sauceTypeString.ToLower ();
			}
		}

		/**
		 * シングルトン管理のインスタンスのプロパティ
		 * @return 自身のインスタンス
		 */
		public static Hamburg instance {
			get {
				if (_instance == null) {
					_instance = new Hamburg ();
					_instance.type = ZennoVik.Utilities.Enumerate.GetRandom<Hamburg.Type> ();
					// The sauce is set only here, so assigning type later through the setter
					// leaves sauceType unchanged. Demiglace and Egg take Demiglace sauce, and
					// Cheese and Tomato take Tomato sauce. JapaneseStyle and White take their own
					// sauces. The default branch keeps the enum default, Demiglace.
					switch (_instance.type) {
					case  Type.Demiglace:
					case Type.Egg:
						_instance.sauceType = SauceType.Demiglace;
						break;
					case Type.JapaneseStyle:
						_instance.sauceType = SauceType.JapaneseStyle;
						break;
					case Type.Cheese:
					case Type.Tomato:
						_instance.sauceType = SauceType.Tomato;
						break;
					case Type.White:
						_instance.sauceType = SauceType.White;
						break;
					default:
						break;
					}
				}
				return _instance;
			}
			set {
				if (_instance != value) {
					_instance = value;
				}
			}
		}

		/**
		 * リセットのメ゜ッド
		 */
		public static void Reset ()
		{
			_instance = null;
		}
	}
}
