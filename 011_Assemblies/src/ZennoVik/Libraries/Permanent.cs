using UnityEngine;
using UnityEngine.Rendering;

namespace ZennoVik.Libraries
{
	/// <summary>
	/// 常駐モジュールクラス
	/// </summary>
	public class Permanent : MonoBehaviour
	{
		#region Variables

		/// <summary>
		/// インスタンス値
		/// </summary>
		private static Permanent _instance;

		#endregion

		/// <summary>
		/// 常駐モジュールインスタンス
		/// </summary>
		/// <value>The instance.</value>
		public static Permanent instance
		{
			get
			{
				if(null == _instance){
					// Install first so Find is guaranteed to locate the object named "Permanent".
					Permanent.Install();
					_instance = GameObject.Find("Permanent").GetComponent<Permanent>();
				}
				return _instance;
			}
		}
		
		/// <summary>
		/// 常駐モジュールマネージャーを導入する
		/// </summary>
		public static void Install()
		{
			// Looks up by name, so any other object named "Permanent" blocks creation and is used
			// instead.
			if( !GameObject.Find("Permanent") ){
				GameObject go = new GameObject("Permanent");
				go.AddComponent<Permanent>();
			}
		}
		
		/// <summary>
		/// 初期化
		/// </summary>
		public void Awake()
		{
			base.name = "Permanent";
			// Keeps this object and its children across scene loads.
			DontDestroyOnLoad(base.gameObject);
		}

		/// <summary>
		/// 削除処理
		/// </summary>
		public void OnDestroy()
		{
			// Destroy is deferred until the end of the frame, so childCount does not shrink during
			// the loop.
			for(int i = 0; i < base.transform.childCount; i++)
			{
				Destroy( base.transform.GetChild(i).gameObject );
			}
			
			_instance = null;
		}

		/// <summary>
		/// ゲームオブジェクトを子要素に追加します
		/// </summary>
		/// <param name="child">AppendChild.gameObject</param>
		public void AppendChild(GameObject child)
		{
			// Parented children survive scene loads along with this object.
			child.transform.SetParent( base.gameObject.transform );
		}
		
		/// <summary>
		/// モノビヘイビアを子要素に追加します
		/// </summary>
		/// <param name="child">AppendChild.</param>
		public void AppendChild(MonoBehaviour child)
		{
			this.AppendChild(child.gameObject);
		}
	}
}
