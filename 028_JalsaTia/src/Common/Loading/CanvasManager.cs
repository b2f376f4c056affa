using AccessorUtility;
using UnityEngine;

namespace JalsaTia.Common.Loading
{
    /// <summary>
    /// ロード画面を表示するクラス。
    /// </summary>
    /// <remarks>
    /// ブロッキングマスクがバックに表示して、タッチを無効にして、
    /// ロード画面をフロントで表示する。
    /// </remarks>
    public class CanvasManager : MonoBehaviour, IAnimatorAccessor
    {
        /// <summary>
        /// Animator: Trigger Name Show.
        /// </summary>
        /// <remarks>出現</remarks>
        private const string ANIMATOR_TRIGGER_NAME_SHOW = "Show";
        /// <summary>
        /// Animator: Trigger Name Hide.
        /// </summary>
        /// <remarks>消滅</remarks>
        private const string ANIMATOR_TRIGGER_NAME_HIDE = "Hide";

        /// <summary>
        /// Singletonインスタンス。
        /// </summary>
        /// <returns>なし</returns>
        public static CanvasManager Instance
        {
            get; private set;
        }

        /// <summary>
        /// Unityのイベントハンドラ。
        /// </summary>
        /// <returns>なし</returns>
        /// <remarks> 
        /// シングルトンのインスタンスを作る。
        /// </remarks>
        private void Awake()
        {
            // The last CanvasManager to run Awake becomes the instance; OnDestroy clears it.
            Instance = this;
        }
        /// <summary>
        /// ゲームオブジェクトが動き始める時に呼ばれる。
        /// </summary>
        /// <returns>なし</returns>
        /// <remarks> 
        /// 出現。
        /// </remarks>
        private void Start()
        {
            // The Show animation starts as soon as the loading scene starts.
            Show();
        }
        /// <summary>
        /// ゲームオブジェクトが更新する時に呼ばれる。
        /// </summary>
        /// <returns>なし</returns>
        private void Update()
        {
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
            Instance = null;
        }
        /// <summary>
        /// ロード画面を出現させる。
        /// </summary>
        /// <returns>なし</returns>
        private void Show()
        {
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW);
        }
        /// <summary>
        /// ロード画面を消す。
        /// </summary>
        /// <returns>なし</returns>
        public void Hide()
        {
            // Called by the Loading Manager after the next scene has loaded; the animation's end
            // calls OnEndHide.
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_HIDE);
        }
        /// <summary>
        /// ロード画面を消す時の終了時の処理。
        /// </summary>
        /// <returns>なし</returns>
        public void OnEndHide()
        {
            // Unloading the loading scene sets off Manager.SceneUnloaded, which runs OnEnd.
            Manager.Instance.Hide();
        }
    }
}
