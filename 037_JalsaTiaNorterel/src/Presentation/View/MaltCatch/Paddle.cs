/*
 * Moves the catch paddle sideways to follow a held mouse button or touch. It also plays a catch
 * animation when a malt's scoring part enters its trigger. Both reactions happen only while the
 * presenter reports IsPlaying. PositionUpdatable lets PaddleBlocker pause and resume the
 * following.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Presentation.Presenter.MaltCatch;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Norterel.Presentation.View.MaltCatch
{
    public class Paddle : UIBehaviour, IView
    {
        public RectTransform PaddleArea;
        public bool PositionUpdatable { get; set; } = true;

        /// <summary>
        /// Looked up again on every access rather than cached.
        /// </summary>
        private RectTransform rectTransform
        {
            get { return GetComponent<RectTransform>(); }
        }

        protected override void Start()
        {
            this.UpdateAsObservable()
                .Where(_ => this.GetPresenter().IsPlaying)
                .Where(_ => Input.GetMouseButton(0))
                .Select(_ => Input.mousePosition)
                .Subscribe(UpdatePosition)
                .AddTo(this);

            // Only colliders carrying a PointObject count. The Malt is taken from that collider's
            // direct parent, so a PointObject must sit one level under its Malt.
            this.OnTriggerEnter2DAsObservable()
                .Where(_ => this.GetPresenter().IsPlaying)
                .Where(it => it.GetComponent<PointObject>())
                .Select(it => it.gameObject.transform.parent.GetComponent<Malt>())
                .Where(malt => malt != null)
                .Subscribe(malt =>
                {
                    PlayPointAnimation(malt.Type);
                })
                .AddTo(this);
        }

        private void UpdatePosition(Vector3 position)
        {
            if (!PositionUpdatable)
            {
                return;
            }

            Vector3 point;
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(PaddleArea, position, Camera.main, out Vector2 point2D))
            {
                // Clamping the centre between xMin plus half the width and xMax minus half keeps
                // the whole paddle inside PaddleArea. For an area from -300 to 300 and a paddle
                // 100 wide, x stays between -250 and 250.
                var paddleWidth = rectTransform.sizeDelta.x / 2;
                point2D.x = point2D.x < PaddleArea.rect.xMin + paddleWidth ? PaddleArea.rect.xMin + paddleWidth : point2D.x;
                point2D.x = point2D.x > PaddleArea.rect.xMax - paddleWidth ? PaddleArea.rect.xMax - paddleWidth : point2D.x;
                point = rectTransform.localPosition;
                // Each frame moves 20% of the way toward the target, which smooths the motion; y
                // keeps its current value.
                rectTransform.localPosition = Vector2.Lerp(rectTransform.localPosition, new Vector2(point2D.x, point.y), 0.2f);
            }
        }

        private void PlayPointAnimation(MaltType type)
        {
            // Many-type malts use the "5_Catch" trigger; every other type uses "1_Catch".
            var animationTrigger = "1_Catch";
            if (type == MaltType.Many)
            {
                animationTrigger = "5_Catch";
            }
            GetComponent<Animator>().SetTrigger(animationTrigger);
        }
    }
}
