/*
 * Holds the game's progress and the current treatment option on a replaceable singleton.
 * SelectOrderOption deals options from a shuffled queue of Cavity, Cleaning, Extract and Brushing.
 * Each group of four calls therefore gives each of them once. Amount and Unknown are never dealt.
 */
using System.Collections.Generic;
using ZennoVik.Utilities;
using ZennoVik;

namespace Models.Pavilion04 {
	/// <summary>
	/// ゲヌムデヌタ
	/// </summary>
	public class GameData : Base {
		/// <summary>
		/// プロセス
		/// </summary>
		public enum Process {
			Unknown = -1,
			Welcome,
			HalfwayPoint,
			AllClear,
			Payment,
			Ready,
		}

		/// <summary>
		/// オプションタむプ
		/// </summary>
		public enum OrderOption {
			Unknown = -1,
			Cavity,
			Extract,
			Cleaning,
			Amount,
			Brushing
		}

		// コンストラクタは onAwakeシングルトン管理
		private static GameData _instance;

		private GameData ()
		{
		}

		//------------------------------------ 
		//  プロパティ
		//------------------------------------ 

		private Process _currentProcess = Process.Unknown;

		/// <summary>
		/// ゲームの進行のプロパティ
		/// </summary>
		/// <value>ゲヌムデヌタ 進行</value>
		public Process currentProcess {
			get {
				return _currentProcess;
			}
			set {
				if (_currentProcess != value) {
					_currentProcess = value;
				}
			}
		}

		private OrderOption _orderOption = OrderOption.Unknown;

		/// <summary>
		/// オヌダヌタむプ
		/// </summary>
		/// <value>オヌダヌタむプ</value>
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
			// A fresh GameData starts with an empty queue, so its first call always builds and
			// shuffles a new batch.
			if (this.orderOptionList.Count == 0) {
				// 新たにリストを䜜る
				this.orderOptionList = new List<OrderOption>{
					OrderOption.Cavity,
					OrderOption.Cleaning,
					OrderOption.Extract,
					OrderOption.Brushing
				};

				// 順番を掻き混ぜる
				this.orderOptionList.Shuffle ();
			}

			// Takes the front entry and removes it; the four entries all differ, so Remove drops
			// exactly that one. Example: after shuffling to Extract, Brushing, Cavity, Cleaning,
			// the fifth call refills the queue.
			orderOption = this.orderOptionList[0];
			this.orderOptionList.Remove (orderOption);
		}

		/// <summary>
		/// シングルトン管理のインスタンスのプロパティ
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
	}
}
