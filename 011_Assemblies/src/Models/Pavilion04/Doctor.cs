/*
 * Represents the doctor as a replaceable singleton whose Man or Woman type is drawn at random on
 * first read. The type is then kept, since nothing here resets it. The type feeds the lowercase
 * sprite and voice names.
 */
using ZennoVik;

namespace Models.Pavilion04
{
	public class Doctor : Base {
		public enum Type {
			Man,
			Woman,
		}

		private Type _type;

		//------------------------------------ 
		//  Static Fields
		//------------------------------------
		
		// コンストラクタは onAwakeシングルトン管理
		private static Doctor _instance;

		//------------------------------------ 
		//  蚭定
		//------------------------------------
		
		/**
		 * コンストラクタ
		 */
		private Doctor ()
		{
		}

		/**
		 * 医者のタむプ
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
		 * 医者のタむプの文字列
		 * @return string
		 */
		public string typeString {
			get{ 
				return type.ToString ();
			}
		}

		/**
		 * 医者のタむプの文字列（小文字プリフィックス）
		 * @return string
		 */
		public string typeLowerString {
			get{ 
				return typeString.ToLower ();
			}
		}

		/**
		 * スプラむトの名称のプロパティ
		 * @return スプラむトの名称
		 */
		public string imageNameOfReady {
			get {
				// Example: Woman gives doctor_woman, and voiceHowAreYou then gives
				// VO_how_are_you_woman.
				return "doctor_{0}".Sprintf (typeLowerString);
			}
		}

		/**
		 * 音声ファむルの名称のプロパティ
		 * @return 音声ファむルの名称
		 */
		public string voiceHowAreYou {
			get {
				return "VO_how_are_you_{0}".Sprintf (typeLowerString);
			}
		}

		/**
		 * シングルトン管理のインスタンスのプロパティ
		 * @return 自身のインスタンス
		 */
		public static Doctor instance {
			get {
				if (_instance == null) {
					_instance = new Doctor ();
					// The type is drawn once, at creation; a different doctor comes only from
					// assigning another object through the setter.
					_instance.type = ZennoVik.Utilities.Enumerate.GetRandom<Doctor.Type> ();
				}
				return _instance;
			}
			set {
				if (_instance != value) {
					_instance = value;
				}
			}
		}
	}
}
