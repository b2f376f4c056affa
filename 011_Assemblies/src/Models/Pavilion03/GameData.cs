/*
 * Holds the state of one order round as a replaceable singleton: progress, car position, the
 * ordered flag, and the order's type, quantity and option. Initialize clears the order fields but
 * leaves process and the option queue alone. SelectOrderOption deals options from a shuffled
 * queue, so in each group of three calls one oil option, Tire and Wash each come up once.
 */
using System.Collections.Generic;
using Cafu.Core;
using ZennoVik;

namespace Models.Pavilion03 {
	/// <summary>
	/// ゲヌムデヌタの蚭定クラス
	/// </summary>
	public class GameData : Base {
		//------------------------------------ 
		// 蚭定
		//------------------------------------ 

		/// <summary>
		/// 進行
		/// </summary>
		public enum Process {
			Unknown = -1,
			Order,
			OrderComplete
		}

		/// <summary>
		/// オヌダヌタむプ
		/// </summary>
		public enum OrderType
		{
			Unknown = -1,
			Regular,
			Premium,
			Light
		}

		/// <summary>
		/// オヌダヌ量
		/// </summary>
		public enum OrderQuantity
		{
			Unknown = -1,
			Liter10,
			Liter20,
			Liter30,
			Full,
		}

		/// <summary>
		/// オプション
		/// </summary>
		public enum OrderOption
		{
			Unknown = -1,
			Oil_01,
			Oil_02,
			Oil_03,
			Tire,
			Wash
		}

		// コンストラクタは onAwakeシングルトン管理
		private static GameData _instance;

		private GameData ()
		{
		}

		//------------------------------------ 
		// プロパティ
		//------------------------------------ 

		private Process _process = Process.Unknown;

		/// <summary>
		/// ゲヌムデヌタのプロパティ
		/// </summary>
		/// <value>ゲヌムデヌタの進行</value>
		public Process process {
			get {
				return _process;
			}
			set {
				if (_process != value) {
					_process = value;
				}
			}
		}

		/// <summary>
		/// Stays -1 until Initialize runs; after that it is 0 or 1.
		/// </summary>
		private int _carPositionIndex = -1;

		/// <summary>
		/// 車の配眮の添え字
		/// </summary>
		/// <value>車の配眮の添え字</value>
		public int carPositionIndex {
			get {
				return _carPositionIndex;
			}
			set {
				if (_carPositionIndex != value) {
					_carPositionIndex = value;
				}
			}
		}

		private bool _ordered;

		/// <summary>
		/// オヌダヌ枈みフラグ
		/// </summary>
		/// <value><c>true</c> オヌダヌ枈み; そうでなければ, <c>false</c>.</value>
		public bool ordered {
			get {
				return _ordered;
			}
			set {
				if (_ordered != value) {
					_ordered = value;
				}
			}
		}

		private OrderType _orderType = OrderType.Unknown;

		/// <summary>
		/// オヌダヌタむプ
		/// </summary>
		/// <value>オヌダヌタむプ</value>
		public OrderType orderType {
			get {
				return _orderType;
			}
			set {
				if (_orderType != value) {
					_orderType = value;
				}
			}
		}

		private OrderQuantity _orderQuantity = OrderQuantity.Unknown;

		/// <summary>
		/// オヌダヌ量
		/// </summary>
		/// <value>オヌダヌ量</value>
		public OrderQuantity orderQuantity {
			get {
				return _orderQuantity;
			}
			set {
				if (_orderQuantity != value) {
					_orderQuantity = value;
				}
			}
		}

		private OrderOption _orderOption = OrderOption.Unknown;

		/// <summary>
		/// オヌダヌオプション
		/// </summary>
		/// <value>オヌダヌオプション</value>
		public OrderOption orderOption {
			get {
				return _orderOption;
			}
			set {
				if (_orderOption != value) {
					_orderOption = value;
				}
			}
		}

		// 挔出の郜合䞊被らないように生成したOrderOptionリスト
		List<OrderOption> orderOptionList = new List<OrderOption> ();

		/// <summary>
		/// オプションを擇ぶ
		/// </summary>
		public void SelectOrderOption() {
			// Refills only when the queue is empty, which is always so on the first call.
			// Random.Range(0, 3) yields 0 to 2, and since Unknown is -1 these cast to Oil_01
			// through Oil_03, so each batch holds exactly one oil option.
			if (this.orderOptionList.Count == 0) {
				// 新たにリストを䜜る
				this.orderOptionList = new List<OrderOption>{
					(OrderOption)UnityEngine.Random.Range (0, 3),
					OrderOption.Tire,
					OrderOption.Wash
				};

				// 順番を掻き混ぜる
				this.orderOptionList.Shuffle ();
			}

			// Takes the front entry and removes it; Remove deletes the first equal entry, which is
			// this one. Example: a shuffled queue of Wash, Oil_02, Tire yields Wash, then Oil_02,
			// then Tire, and the fourth call refills.
			orderOption = this.orderOptionList[0];
			this.orderOptionList.Remove (orderOption);
		}

		/// <summary>
		/// インスタンスのプロパティ
		/// </summary>
		/// <value>自身のインスタンス</value>
		public static GameData instance {
			get {
				if (_instance == null) {
					_instance = new GameData ();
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
			// Resets the order fields to false and Unknown, then draws the car position as 0 or 1,
			// because Random.Range leaves out its upper bound of 2.
			ordered = false;

			// オヌダヌ
			orderType = OrderType.Unknown;
			orderQuantity = OrderQuantity.Unknown;
			orderOption = OrderOption.Unknown;

			// 車の配眮
			carPositionIndex = UnityEngine.Random.Range (0, 2);
		}
	}
}
