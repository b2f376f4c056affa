/*
 * Gives each subclass type its own single shared component, reached through the static instance
 * property. The getter returns the cached static if set. Otherwise it uses the first matching
 * object found in the scene. Failing that, it creates a new GameObject named after the type, adds
 * the component and hands the object to Permanent.instance.AppendChild. Awake runs CheckInstance,
 * which claims the slot when it is empty, keeps an object that already holds it, and destroys any
 * other copy of the component. OnDestroy sets the slot back to null.
 */
using UnityEngine;

//
// MonoBehaviourのシングルトンパターン実装
//
namespace ZennoVik.Libraries
{
    //
    // 実装クラス
    //
    // public class MySingletonMonoBehaviour : SingletonMonoBehaviour<MySingletonMonoBehaviour> {}
    //
    public class SingletonMonoBehaviour<T> : MonoBehaviour where T : SingletonMonoBehaviour<T>
    {
        // 唯一のインスタンスを保持するクラス変数
        protected static T _instance;
        //
        // シングルトンのインスタンスを返却するproperty
        //
        public static T instance
        {
            // _instance is a static field of a generic class, so each closed type T has its own
            // slot; Menu and WebView never share one.
            get
            {
                // 既にインスタンスが設定されいる場合、そのインスタンスを返却
                if (null != _instance)
                {
                    return _instance;
                }
                // 既にインスタンスが設定されいない場合
                // シーン上に、存在しないか検索
                _instance = FindObjectOfType(typeof(T)) as T;

                // シーン上に、存在しない場合
                if (null == _instance)
                {
                    // 新規にGameObjectを生成
                    var newInstance = CreateGameObjectInstance();
                    
                    // T型のコンポーネントを追加
                    _instance = newInstance.AddComponent<T>();
                    // DontDestroyOnLoadに子GameObjectとして紐付け
                    Permanent.instance.AppendChild(newInstance);
                }

                // インスタンスが生成されていない場合、ログを出力
                if (null == _instance)
                {
                    // Reached only if both the scene search and the AddComponent path left
                    // _instance null; the warning is logged and null is returned.
                    Debug.LogWarning("Could not determinate instance: '" + typeof(T) + "'");
                }
                return _instance;
            }
        }
        //
        // Awakeが実行された際に呼ばれる
        // 
        public virtual void Awake()
        {
            CheckInstance();
        }

        //
        // このクラスがすでにインスタンス化が行われているかチェックする
        //
        protected virtual bool CheckInstance()
        {
            // すでにインスタンスがあるか(_instanceクラス変数がnull)
            if (null == _instance)
            {
                // クラス変数に今回インスタンス化を行う自身を設定
                _instance = (T)this;
                return true;
            }
            
            // シーン上にすでに存在していたのが自身の場合
            if (this == instance)
            {
                // _instance is already set here, so the getter returns it without searching. A
                // match means this object was registered earlier, for example when other code read
                // instance before this Awake ran.
                return true;
            }

            // 存在してはいけないので自身を破棄する
            Destroy (this);
            // Destroy(this) removes only this component, not its GameObject; Awake ignores the
            // false result.
            return false;
        }

        //
        // GameObjectインスタンスを生成する
        //
        protected static GameObject CreateGameObjectInstance()
        {
            return  new GameObject (typeof(T).FullName);
        }

        //
        // OnDestroyが実行されると呼ばれる
        //
        public virtual void OnDestroy()
        {
            // クラス変数に設定されているインスタンスを破棄する
            _instance = null;
        }

        // 明示的にアクティベートを行うメソッド
        protected virtual void Activate(){}
    }
}
