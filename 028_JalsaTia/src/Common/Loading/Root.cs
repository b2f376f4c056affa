using UnityEngine;

namespace JalsaTia.Common.Loading
{
    /// <summary>
    /// コンポーネントツリー最上部のクラス。
    /// </summary>
    public class Root : MonoBehaviour
    {
        /// <summary>
        /// Singletonインスタンス。
        /// </summary>
        /// <returns>なし</returns>
        public static Root Instance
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
            // The last Root to run Awake becomes the instance; OnDestroy clears it.
            Instance = this;
        }
        /// <summary>
        /// ゲームオブジェクトが動き始める時に呼ばれる。
        /// </summary>
        /// <returns>なし</returns>
        private void Start()
        {
            // NOTE: Do nothing.
        }
        /// <summary>
        /// ゲームオブジェクトが更新する時に呼ばれる。
        /// </summary>
        /// <returns>なし</returns>
        private void Update()
        {
            // NOTE: Do nothing.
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
        /// 次の処置する。
        /// </summary>
        /// <returns>なし</returns>
        /// <remarks> 
        /// CanvasManagerの処置の終了を処理している。
        /// </remarks>
        public void GoToNextAction()
        {
            // NOTE: Do nothing.
        }
    }
}
