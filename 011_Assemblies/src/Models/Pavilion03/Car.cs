/*
 * Picks the car for a round. A random index from 1 to 10 is drawn on first read, and the model is
 * derived from that index in pairs. Both values are cached behind the -1 and Unknown markers.
 * Initialize puts the markers back, so the next reads draw a new car.
 */
using ZennoVik.Utilities;
using UnityEngine;
using Cafu.Core;

namespace Models.Pavilion03 {
	public class Car : Base {
		//------------------------------------ 
		// 蚭定
		//------------------------------------ 

		public enum Model {
			Unknown = -1,
			Normal,
			Mini,
			Onebox,
			Suv,
			Sports,
		}

		private static int MODEL_AMOUNT = 10;

		// コンストラクタは onAwakeシングルトン管理
		private static Car _instance;
		 
		private Car ()
		{
		}

		//------------------------------------ 
		// プロパティ
		//------------------------------------ 

		private int _index = -1;

		/// <summary>
		/// 車の添え字のプロパティ
		/// </summary>
		/// <value>車の添え字</value>
		public int index {
			get {
				if (_index == -1) {
					// Unity's integer Random.Range leaves out its upper bound, so the draw is 0 to
					// 9 and the stored index is 1 to 10.
					_index = Random.Range (0, MODEL_AMOUNT) + 1;
				}
				return _index;
			}
			set {
				if (_index != value) {
					_index = value;
				}
			}
		}

		private Model _model = Model.Unknown;

		/// <summary>
		/// 車のモデルのプロパティ
		/// </summary>
		/// <value>車のモデル</value>
		public Model model {
			get {
				if (_model == Model.Unknown) {
					// Reading model also draws index if it has not been drawn yet. Example: index
					// 7 gives Suv. An index set outside 1 to 10 leaves Unknown, and then the
					// switch runs again on every read.
					switch (index) {
					case 1:
					case 2:
						_model = Model.Normal;
						break;
					case 3:
					case 4:
						_model = Model.Mini;
						break;
					case 5:
					case 6:
						_model = Model.Onebox;
						break;
					case 7:
					case 8:
						_model = Model.Suv;
						break;
					case 9:
					case 10:
						_model = Model.Sports;
						break;
					default:
						break;
					}
				}
				return _model;
			}
			set {
				if (_model != value) {
					_model = value;
				}
			}
		}

		/// <summary>
		/// インスタンスのプロパティ
		/// </summary>
		/// <value>自身のインスタンス</value>
		public static Car instance {
			get {
				if (_instance == null) {
					_instance = new Car ();
				}
				return _instance;
			}
			set {
				if (_instance != value) {
					_instance = value;
				}
			}
		}

		//------------------------------------ 
		// メソッド
		//------------------------------------ 

		/// <summary>
		/// 初期化
		/// </summary>
		public void Initialize ()
		{
			index = -1;
			model = Model.Unknown;
		}
	}
}
