/*
 * Scrolls an orthographic camera by drag. Each drag delta in screen pixels is scaled by speed and
 * view size, negated, and added to the camera's local position.
 */
#region Namespace
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
#endregion

namespace UnityModule.CameraScroller
{
    /// <summary>
    /// ドラッグで正投影カメラをスクロールする
    /// </summary>
    public class OrthographicCameraScroller : UIBehaviour
    {
        public Camera Camera;

        public float ScrollSpeed = 3f;

        protected override void Awake()
        {
            base.Awake();
            // Falls back to Camera.main when no camera was assigned in the inspector.
            if (Camera == null)
            {
                Camera = Camera.main;
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // Subscribes on each enable, and TakeUntilDisable ends the stream on disable, so
            // re-enabling does not stack handlers. Example: with ScrollSpeed 3, orthographicSize 5
            // and a screen width of 1000, a 100-pixel drag to the right moves the camera 1.5 units
            // left.
            this.OnDragAsObservable()
                .Select(it => it.delta)
                .TakeUntilDisable(this)
                .Select(it => ScrollSpeed * it * Camera.orthographicSize / (float)Screen.width)
                .Select(it => it)
                .Select(it => -it)
                .Subscribe(Move)
                .AddTo(this);
        }

        private void Move(Vector2 diff)
        {
            Camera.transform.localPosition += new Vector3(diff.x, diff.y, 0f);
        }
    }
}
