using UnityEngine;

namespace JalsaTia.Common.Banner.Assembly
{
    /// <summary>
    /// コンポーネントツリー最上部のクラス。
    /// </summary>
    public class Root : MonoBehaviour
    {
        /// <summary>
        /// ブロッキングマスクのインスタンス。
        /// </summary>
        [SerializeField]
        private BlockingMask blockingMask;
        /// <summary>
        /// ダイアログ。
        /// </summary>
        [SerializeField]
        private Dialog dialog;

        /// <summary>
        /// ブロッキングマスクインスタンスゲッター。
        /// </summary>
        /// <returns>ブロッキングマスク</returns>
        public BlockingMask BlockingMask { get => blockingMask; }
        /// <summary>
        /// ダイアログインスタンスゲッター。
        /// </summary>
        /// <returns>ダイアログ</returns>
        public Dialog Dialog { get => dialog; }

        /// <summary>
        /// Singletonインスタンス。
        /// </summary>
        /// <returns>なし</returns>
        public static Root Instance
        {
            get; private set;
        }

        /// <summary>
        /// ゲームオブジェクトの生成時に呼ばれます。
        /// </summary>
        /// <returns>なし</returns>
        /// <remarks> 
        /// シングルトンのインスタンスを作る。
        /// </remarks>
        private void Awake()
        {
            // The last Root to run Awake becomes the instance; OnDestroy clears it.
            Instance = this;
            // Only one touch is allowed, so two fingers cannot press the banner and the close
            // button at the same time.
            Input.multiTouchEnabled = false;
        }
        /// <summary>
        /// ゲームオブジェクトの消滅時に呼ばれます。
        /// </summary>
        /// <returns>なし</returns>
        /// <remarks> 
        /// シングルトンのインスタンスを消す。
        /// </remarks>
        private void OnDestroy()
        {
            // Clearing the instance keeps callers from reaching a destroyed Root after the banner
            // scene is unloaded.
            Instance = null;
        }

        /// <summary>
        /// 消す時の処理。
        /// </summary>
        /// <returns>なし</returns>
        /// <remarks> 
        /// ダイアログとブロッキングマスクを消す。
        /// </remarks>
        public void Hide()
        {
            // The dialog's Hide fires OnBeforeHide, and its OnEndHide later unloads the scene.
            Dialog.Hide();
            BlockingMask.Hide();
        }
    }
}
