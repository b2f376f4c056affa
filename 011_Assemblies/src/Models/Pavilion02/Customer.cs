/*
 * Keeps the current customer as a replaceable singleton whose type is drawn at random when it is
 * created. It maps that type to names for display and for sprite lookup. Reset drops the instance,
 * so the next read of instance builds a new customer with a fresh random type.
 */
namespace Models.Pavilion02
{
	public class Customer : Base {
		public enum Type {
			Boy,
			Girl,
			Man,
			Woman
		}

		private Type _type;

		//------------------------------------ 
		// Static Fields
		//------------------------------------ 

		// コンストラクタは onAwakeシングルトン管理
		private static Customer _instance;

		//------------------------------------ 
		// 蚭定
		//------------------------------------ 

		/**
		 * コンストラクタ
		 */
		private Customer ()
		{
		}

		/**
		 * お客さんのタむプ
		 * @return Type お客さんのタむプ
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
		 * お客さんのタむプの文字列
		 * @return string お客さんのタむプの文字列
		 */
		public string typeString {
			get{ 
				return type.ToString ();
			}
		}

		/**
		 * お客さんのタむプの小文字の文字列
		 * @return string お客さんのタむプの文字列
		 */
		public string typeLowerString {
			get{ 
				return typeString.ToLower ();
			}
		}

		/// <summary>
		/// スプライトシートの名称の取埗
		/// </summary>
		/// <value>スプライトシートの名称</value>
		public string spriteSheetName {
			get {
				// Boy and Girl share the children sheet, and Man and Woman share the parents
				// sheet; any other value gives an empty string.
				switch (type) {
				case Customer.Type.Boy:
				case Customer.Type.Girl:
					return "Pavilion02/Order/Customers/Children";
				case Customer.Type.Man:
				case Customer.Type.Woman:
					return "Pavilion02/Order/Customers/Parents";
				default:
					return string.Empty;
				}
			}
		}

		/**
		 * シングルトン管理のインスタンスのプロパティ
		 * @return 自身のインスタンス
		 */
		public static Customer instance {
			get {
				if (_instance == null) {
					_instance = new Customer ();
					_instance.type = ZennoVik.Utilities.Enumerate.GetRandom<Customer.Type> ();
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
			// No new object is made here; creation waits for the next read of instance.
			_instance = null;
		}
	}
}
