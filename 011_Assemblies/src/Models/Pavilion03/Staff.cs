/*
 * Keeps the staff member's index on a replaceable singleton as a lazily drawn number from 1 to
 * AMOUNT, which is 1 or 2. Initialize sets it back to -1, so the next read draws again.
 */
using UnityEngine.UI;
using Cafu.Core;
using ZennoVik;

namespace Models.Pavilion03 {
	public class Staff : Base {
		//------------------------------------ 
		// 蚭定
		//------------------------------------ 

		private static int AMOUNT = 2;

		// コンストラクタは onAwakeシングルトン管理
		private static Staff _instance;

		private Staff ()
		{
		}

		//------------------------------------ 
		// プロパティ
		//------------------------------------ 

		private int _index = -1;

		/// <summary>
		/// スタッフの添え字のプロパティ
		/// </summary>
		/// <value>スタッフの添え字</value>
		public int index {
			get {
				if (_index == -1) {
					// Random.Range(0, 2) yields 0 or 1, so the stored index is 1 or 2; -1 marks a
					// value not yet drawn.
					_index = UnityEngine.Random.Range (0, AMOUNT) + 1;
				}
				return _index;
			}
			set {
				if (_index != value) {
					_index = value;
				}
			}
		}

		/// <summary>
		/// インスタンスのプロパティ
		/// </summary>
		/// <value>自身のインスタンス</value>
		public static Staff instance {
			get {
				if (_instance == null) {
					_instance = new Staff ();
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
		}
	}
}
