/*
 * Keeps the customer's outfit index on a replaceable singleton as a lazily drawn number from 1 to
 * AMOUNT, which is 1 to 5. Initialize sets it back to -1, so the next read draws again.
 */
using UnityEngine.UI;
using Cafu.Core;
using ZennoVik;

namespace Models.Pavilion03 {
	public class Customer : Base {
		//------------------------------------ 
		// 蚭定
		//------------------------------------ 

		private static int AMOUNT = 5;

		// コンストラクタは onAwakeシングルトン管理
		private static Customer _instance;

		private Customer ()
		{
		}

		//------------------------------------ 
		// プロパティ
		//------------------------------------ 

		private int _index = -1;

		/// <summary>
		/// 服の添え字のプロパティ
		/// </summary>
		/// <value>服の添え字</value>
		public int index {
			get {
				if (_index == -1) {
					// Random.Range leaves out 5, giving 0 to 4 before the +1. Since -1 marks a
					// value not yet drawn, assigning -1 forces a new draw.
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
		public static Customer instance {
			get {
				if (_instance == null) {
					_instance = new Customer ();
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
