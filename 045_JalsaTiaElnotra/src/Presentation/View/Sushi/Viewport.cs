/*
 * Widens this object's RectTransform to the width of the assigned canvas object and keeps its own
 * height. The resize does not run inside Start: it is deferred one frame with a UniRx timer.
 */
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Elnotra.Presentation.View.Sushi
{
    /// <summary>
    /// おすしのビューポートを表すクラス<br />
    /// 画面サイズが広い端末の場合は横幅を広げる
    /// </summary>
    public class Viewport : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        /// <summary>
        /// Must be assigned in the inspector; if it is left null, InitializeSize throws when it
        /// reads the canvas RectTransform.
        /// </summary>
        [SerializeField]
        private GameObject canvasGameObject = null;

        private GameObject CanvasGameObject => this.canvasGameObject;

        protected override void Start()
        {
            base.Start();
            Observable.ReturnUnit().DelayFrame(1).Subscribe(_ =>
            {
                InitializeSize();
            });
        }

        /// <summary>
        /// 大きさを初期化する
        /// </summary>
        private void InitializeSize()
        {
            var rectTransform = this.GetComponent<RectTransform>();
            // Only the x of sizeDelta is copied. For example, a canvas of (2436, 1125) and an own
            // size of (1334, 750) give (2436, 750).
            rectTransform.sizeDelta = new Vector2(this.CanvasGameObject.GetComponent<RectTransform>().sizeDelta.x, rectTransform.sizeDelta.y);
        }
    }
}
