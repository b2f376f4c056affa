/*
 * Represents the patient as a replaceable singleton whose type, Boy, Girl, Man or Woman, is drawn
 * at random on creation and again by Initialize. Every other member turns that type into
 * sprite-sheet paths, image names, screen positions or a voice name. Several getters read the type
 * through the static instance rather than this object. They therefore describe whichever patient
 * instance currently holds.
 */
using ZennoVik;

namespace Models.Pavilion04
{
	public class Patient : Base {
		public enum Type {
			Boy,
			Girl,
			Man,
			Woman,
		}

		private Type _type;

		//------------------------------------ 
		//  Static Fields
		//------------------------------------
		
		// コンストラクタは onAwakeシングルトン管理
		private static Patient _instance;

		//------------------------------------ 
		//  蚭定
		//------------------------------------
		
		/**
		 * コンストラクタ
		 */
		private Patient ()
		{
		}

		/**
		 * 患者のタむプ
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
		 * 患者のタむプの文字列
		 * @return string
		 */
		public string typeString {
			get{ 
				return type.ToString ();
			}
		}

		/**
		 * 患者のタむプの文字列（小文字プリフィックス）
		 * @return string
		 */
		public string typeLowerString {
			get{ 
				return typeString.ToLower ();
			}
		}

		/// <summary>
		/// 来院時のスプラむトの取埗
		/// </summary>
		/// <value>来院時のスプラむトの名称</value>
		public string spriteSheetNameOfVisit {
			get {
				// Example: a Girl patient gives Pavilion04/Reception/Patients/Girl;
				// spriteSheetNameOfLetsGo builds the same path.
				return "Pavilion04/Reception/Patients/{0}".Sprintf(instance.typeString);
			}
		}

		/// <summary>
		/// 来院時のスプラむト内の画像名の取埗
		/// </summary>
		/// <value>来院時のスプラむト内の画像名</value>
		public string imageNameOfVisit {
			get {
				// Always front_01, whatever the type.
				return this.imageNamePrefixOfVisit + "01";
			}
		}

		/// <summary>
		/// 埅機ムヌブのスプラむト内の画像名の取埗
		/// </summary>
		/// <value>埅機ムヌブのスプラむト内の画像名</value>
		public string imageNameOfWalk {
			get {
				// Example: a Man patient gives patient_walk_man_01, built on
				// imageNamePrefixOfWalk.
				return this.imageNamePrefixOfWalk + "01";
			}
		}

		/// <summary>
		/// 椅子に座っおいる状態スプラむト内の画像名の取埗
		/// </summary>
		/// <value>椅子に座っおいる状態のスプラむト内の画像名</value>
		public string imageNameOfSitDown {
			get {
				return "patient_sit_down_{0}".Sprintf (instance.typeLowerString);
			}
		}

		/// <summary>
		/// 来院時のスプラむト内の画像名のプリフィックスの取埗
		/// </summary>
		/// <value>来院時のスプラむト内の画像名のプリフィックス</value>
		public string imageNamePrefixOfVisit {
			get {
				return "front_";
			}
		}

		/// <summary>
		/// 埅機ムヌブのスプラむト内の画像名のプリフィックス
		/// </summary>
		/// <value>埅機ムヌブのスプラむト内の画像名のプリフィックス</value>
		public string imageNamePrefixOfWalk {
			get {
				return "patient_walk_{0}_".Sprintf (instance.typeLowerString);
			}
		}

		/// <summary>
		/// 連れ出す時のスプラむトの名称
		/// </summary>
		/// <value>連れ出す時のスプラむトの名称</value>
		public string spriteSheetNameOfLetsGo {
			get {
				return "Pavilion04/Reception/Patients/{0}".Sprintf(instance.typeString);
			}
		}

		/// <summary>
		/// 連れ出す時のスプラむト内の画像名の取埗
		/// </summary>
		/// <value>連れ出す時のスプラむト内の画像名</value>
		public string imageNameOfLetsGo {
			get {
				return "sideways";
			}
		}

		/// <summary>
		/// 準備゚リアず治療゚リアのスプラむトの取埗
		/// </summary>
		/// <value>準備゚リアず治療゚リアのスプラむトの名称</value>
		public string spriteSheetNameOfReady {
			get {
				// The paths are written out per type, and each ends with the same word typeString
				// gives; other values give an empty string.
				switch (type) {
				case Type.Boy:
					return "Pavilion04/Ready/Patients/Boy";
				case Type.Girl:
					return "Pavilion04/Ready/Patients/Girl";
				case Type.Man:
					return "Pavilion04/Ready/Patients/Man";
				case Type.Woman:
					return "Pavilion04/Ready/Patients/Woman";
				default:
					return string.Empty;
				}
			}
		}

		/**
		 * スプラむトの名称のプロパティ
		 * @return スプラむトの名称
		 */
		public string imageNameOfReady {
			get {
				return "patient_01_{0}".Sprintf (instance.typeLowerString);
			}
		}

		/**
		 * 治療゚リアでの口を開いた顔の画像名
		 * @return 治療゚リアでの口を開いた顔の画像名
		 */
		public string imageNameOfOpenMouth {
			get {
				// Example: a Boy gives patient_02_boy, while imageNameOfReady gives
				// patient_01_boy.
				return "patient_02_{0}".Sprintf (instance.typeLowerString);
			}
		}

		/**
		 * 手の画像名
		 * @return string
		 */
		public string imageNameOfHand {
			get {
				// Boy and Girl share the child hand image, and Man and Woman share the parent one.
				switch (type) {
				case Type.Boy:
					return "patient_hand_child";
				case Type.Girl:
					return "patient_hand_child";
				case Type.Man:
					return "patient_hand_parent";
				case Type.Woman:
					return "patient_hand_parent";
				default:
					return string.Empty;
				}
			}
		}

		/**
		 * 画像を来院時の座暙
		 * @return Vector3 画像を来院時の座暙
		 */
		public UnityEngine.Vector3 visitPosition {
			get {
				// Children start at (-250, -150) and adults at (-150, -200); an unlisted value
				// gives the zero vector.
				switch (type) {
				case Type.Boy:
					return new UnityEngine.Vector3(-250, -150, 0);
				case Type.Girl:
					return new UnityEngine.Vector3(-250, -150, 0);
				case Type.Man:
					return new UnityEngine.Vector3(-150, -200, 0);
				case Type.Woman:
					return new UnityEngine.Vector3(-150, -200, 0);
				default:
					return UnityEngine.Vector3.zero;
				}
			}
		}

		/**
		 * 手の座暙
		 * @return Vector3 手の座暙
		 */
		public UnityEngine.Vector3 positionOfHand {
			get {
				// All hands share y = -330; x is -90 for children, -240 for Man and -230 for
				// Woman.
				switch (type) {
				case Type.Boy:
					return new UnityEngine.Vector3(-90, -330, 0);
				case Type.Girl:
					return new UnityEngine.Vector3(-90, -330, 0);
				case Type.Man:
					return new UnityEngine.Vector3(-240, -330, 0);
				case Type.Woman:
					return new UnityEngine.Vector3(-230, -330, 0);
				default:
					return UnityEngine.Vector3.zero;
				}
			}
		}

		/**
		 * 口を開いた音声ファむルの名称
		 * @return 口を開いた音声ファむルの名称
		 */
		public string voiceOpenMouth {
			get {
				return "VO_open_mouth_{0}".Sprintf (typeLowerString);
			}
		}

		public void Initialize ()
		{
			// Draws the type again on the existing object, so every name and position getter
			// follows it; the draw may repeat the previous type.
			type = ZennoVik.Utilities.Enumerate.GetRandom<Patient.Type> ();
		}

		/**
		 * シングルトン管理のインスタンスのプロパティ
		 * @return 自身のインスタンス
		 */
		public static Patient instance {
			get {
				if (_instance == null) {
					_instance = new Patient ();
					_instance.type = ZennoVik.Utilities.Enumerate.GetRandom<Patient.Type> ();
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
