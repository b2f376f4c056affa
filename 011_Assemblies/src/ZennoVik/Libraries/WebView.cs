/*
 * Drives an Android-side web view through an AndroidJavaObject manager that is created on first
 * use and then cached. Awake runs the singleton check, names the GameObject, calls the Java init
 * with the screen size and then sets the view to full screen at the origin. Each public method
 * forwards to a private helper that makes one Call on the Java manager. Size, position and
 * visibility are mirrored in C# fields, so single-axis setters and IsVisible work without asking
 * Java. OnLoadComplete and OnReceiveCustomScheme pass events on to the delegates stored by their
 * properties.
 */
using UnityEngine;

using ZennoVik.Assemblies.Core;

namespace ZennoVik.Libraries
{
    public class WebView : SingletonMonoBehaviour <WebView>
    {
        public delegate void OnLoadCompleteDelegate();
        public delegate void OnReceiveCustomSchemeDelegate(string url);
        
        //
        // 属性
        //
        private bool _visibility;
        public bool visibility
        {
            get
            {
                return _visibility;
            }
            private set
            {
                if (_visibility != value)
                {
                    _visibility = value;
                }
            }
        }
        
        private Vector2 _size = Vector2.zero;
        private Vector2 _position = Vector2.zero;

        //
        // ロード時に呼ばれるコールバック
        //
        private OnLoadCompleteDelegate _onLoadComplete;
        public OnLoadCompleteDelegate onLoadComplete
        {
            get { return _onLoadComplete; }
            set
            {
                if (_onLoadComplete != value)
                {
                    _onLoadComplete = value;
                }
            }
        }
        
        //
        // カスタムスキームを受信時に呼ばれるコールバック
        //
        private OnReceiveCustomSchemeDelegate _onReceiveCustomScheme;
        public OnReceiveCustomSchemeDelegate onReceiveCustomScheme
        {
            get { return _onReceiveCustomScheme; }
            set{
                if (_onReceiveCustomScheme != value)
                {
                    _onReceiveCustomScheme = value;
                }
            }
        }

        //
        // AndroidのJavaクラスキャッシュ
        //
        private AndroidJavaObject _oWebViewManager;
        public AndroidJavaObject oWebViewManager
        {
            get
            {
                if (null == _oWebViewManager)
                {
                    // Constructed lazily on the first property read, which in practice is _Install
                    // from Awake; later calls reuse the same Java object.
                    _oWebViewManager = new AndroidJavaObject("tv.zennovik.lib.unity.webview.Manager");
                }
                return _oWebViewManager;
            }
            set
            {
                if (_oWebViewManager != value)
                {
                    _oWebViewManager = value;
                }
            }
        }
        
        //
        // 初期化処理
        //
        public override void Awake()
        {
            base.Awake(); // SingletonMonoBehaviourのAwakeを呼んでmanagerインスタンス生成させる必須処理
            
            name = "WebView";
            // Screen dimensions come from Root.currentRoot, so that root must exist before this
            // component wakes; the Java init receives them truncated to int.
            _Install(Root.currentRoot.screenDimension);
            // Caches the full screen size with position (0,0), so a later SetSizeX or SetPositionY
            // call has a starting value for the other axis.
            SetDimension(Root.currentRoot.screenDimension, Vector2.zero);
        }
        
        //
        // インスタンスが存在しているかどうか
        //
        public static bool IsInstalled()
        {
            // Reads the static field rather than the instance getter, so this check never searches
            // the scene or creates a WebView.
            return (null != _instance);
        }

        //
        // 指定のURLをロードして表示する。
        // 初回のみ、ロード開始時にWebView生成処理を行う。
        //
        // 新規URLのロード時にキャッシュ情報をクリアする場合は第２引数をtrueに設定する。
        public void Load(string url, bool shouldCacheClear = false)
        {
            _Load(url, shouldCacheClear);
        }
        
        // 指定のキー項目よりURLをロードして表示する。
        // 初回のみ、ロード開始時にWebView生成処理を行う。
        //
        // 新規URLのロード時にキャッシュ情報をクリアする場合は第２引数をtrueに設定する。
        public void LoadByKey(string key, bool shouldCacheClear = false)
        {
            _LoadByKey(key, shouldCacheClear);
        }

        //
        // WebViewのサイズ
        //
        public void SetSize(Vector2 size)
        {
            SetDimension(size, _position);
        }
        public void SetSizeX(float sizeX)
        {
            // Keeps the cached height. With a size of (1080, 1920), SetSizeX(540) sends (540,
            // 1920) and leaves the position unchanged.
            SetSize(new Vector2(sizeX, _size.y));
        }
        public void SetSizeY(float sizeY)
        {
            SetSize(new Vector2(_size.x, sizeY));
        }
        
        //
        // WebViewの表示場所
        //
        public void SetPosition(Vector2 position)
        {
            SetDimension(_size, position);
        }
        public void SetPositionX(float positionX)
        {
            // Same pattern for position: only x changes, and the stored y and the current size are
            // passed along.
            SetPosition(new Vector2(positionX, _position.y));
        }
        public void SetPositionY(float positionY)
        {
            SetPosition(new Vector2(_position.x, positionY));
        }
        
        //
        // WebViewのサイズと場所
        //
        public void SetDimension(Vector2 size, Vector2 position)
        {
            // The cache is updated before the Java call, so it holds the requested values whatever
            // the Java call then does.
            _size = size;
            _position = position;
            _SetDimension(size, position);
        }
        
        //
        // WebViewのカスタムスキーム
        //
        public void SetCustomScheme(string customScheme)
        {
            _SetCustomScheme(customScheme);
        }
        
        //
        // WebViewを表示
        //
        public void Show()
        {
            // The flag is set on the C# side only; IsVisible reports this flag and never queries
            // the Java view.
            visibility = true;
            _SetVisibility(true);
        }

        // WebViewを非表示
        //
        // 完全に破棄を起動クラスのURL画面に戻らなければ
        // コールバッククラスを解除してもう一度URLをロードすることが望ましい
        public void Hide(bool clearInstance=false)
        {
            visibility = false;
            _SetVisibility(false);

            // インスタンスをクリア。他にWebViewを使用したい場合は強制的にtrue
            if(clearInstance)
            {
                // 遷移されると呼ばれるコールバックを解除
                onLoadComplete = null;
                // Loading about:blank replaces the current page. Only onLoadComplete is cleared;
                // onReceiveCustomScheme stays in place.
                Load("about:blank",false);
            }
        }
        
        //
        // WebViewが表示中かを返す
        //
        public bool IsVisible()
        {
            return (visibility);
        }

        //
        // Androidサイト初期化
        //
        void _Install(Vector2 screenSize)
        {
            oWebViewManager.Call("init", (int)screenSize.x, (int)screenSize.y);
        }
        
        //
        // Androidサイト表示
        //
        void _Load(string url, bool shouldCacheClear = false)
        {
            oWebViewManager.Call("load", url,shouldCacheClear);
        }
        void _LoadByKey(string key, bool shouldCacheClear = false)
        {
            oWebViewManager.Call("loadByKey", key, shouldCacheClear);
        }

        //
        // WebViewの表示非表示を切り替える
        //
        void _SetVisibility(bool visibility)
        {
            oWebViewManager.Call("setVisibility", visibility);
        }
        
        //
        // WebViewのサイズと場所を決める
        //
        void _SetDimension(Vector2 size, Vector2 position)
        {
			// The int casts truncate toward zero, so a size of 100.7 by 200.2 is sent as 100 by
			// 200.
			oWebViewManager.Call("setDimension", (int)size.x, (int)size.y, (int)position.x, (int)position.y);
        }
        
        //
        // WebViewのカスタムスキームを登録
        //
        void _SetCustomScheme(string customScheme)
        {
            oWebViewManager.Call("setCustomScheme", customScheme);
        }

        //
        // コールバック
        //
        public void OnLoadComplete()
        {
            // Does nothing when no delegate is set, so an event that arrives before a handler is
            // assigned is dropped.
            if (onLoadComplete != null) onLoadComplete();
        }
        
        public void OnReceiveCustomScheme(string url)
        {
            if (onReceiveCustomScheme != null) onReceiveCustomScheme(url);
        }
    }
}
