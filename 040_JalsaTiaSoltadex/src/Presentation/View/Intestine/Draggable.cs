/*
 * Lets the player drag a UI image across its parent while the intestine presenter reports
 * IsPlaying, and forwards pointer-down presses to the 2D colliders beneath it. At drag start, it
 * stores the offset between the image's position and the cursor's point in the parent's local
 * space. Each drag event then places the image at the cursor point minus that offset, so the image
 * keeps the spot where it was grabbed instead of jumping to the cursor. On each press, a raycast
 * hands the event to every other object under the pointer that has a component implementing
 * IPointerDownHandler.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Util;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Jalsatia.Soltadex.Presentation.View.Intestine
{
    [RequireComponent(typeof(Image))]
    public class Draggable : UIBehaviour, IView
    {
        public RectTransform ParentTransform;

        /// <summary>
        /// Cursor point minus image position at drag start, in the parent's local space. For
        /// example, a cursor at (110, 50) over an image at (100, 40) stores (10, 10).
        /// </summary>
        private Vector2 startPositionOffset = Vector2.zero;

        private RectTransform rectTransform;

        protected override void Start()
        {
            base.Start();

            rectTransform = GetComponent<RectTransform>();

            this.OnBeginDragAsObservable()
                .Where(_ => 
                {
                    return this.GetPresenter<JalsaTia.Soltadex.Presentation.Presenter.IntestinePresenter>().IsPlaying;
                })
                .Select(data => RectTransformExtension.GetLocalPositionByScreenPointOnScreenSpaceCamera(ParentTransform, Camera.main, data.position))
                .Select(it => (Vector3)it)
                .Subscribe(it => 
                    {
                        startPositionOffset = it - rectTransform.localPosition;
                    })
                .AddTo(this);
            
            this.OnDragAsObservable()
                .Where(_ => 
                {
                    return this.GetPresenter<JalsaTia.Soltadex.Presentation.Presenter.IntestinePresenter>().IsPlaying;
                })
                .Subscribe(it => 
                    {
                        Drag(it);
                    })
                .AddTo(this);

            this.OnPointerDownAsObservable()
                .Subscribe(it => 
                    {
                        TriggerPointerDownUnderThis(it);
                    });
        }

        private void Drag(PointerEventData data)
        {
            var localPositonUnderCursor = RectTransformExtension.GetLocalPositionByScreenPointOnScreenSpaceCamera(ParentTransform, Camera.main, data.position);
            // Continuing the example, a cursor moved to (150, 80) puts the image at (140, 70), so
            // the grab point stays under the finger.
            rectTransform.localPosition = localPositonUnderCursor - startPositionOffset;
        }

        private void TriggerPointerDownUnderThis(PointerEventData eventData)
        {
            var ray = Camera.main.ScreenPointToRay(eventData.position);

            // Hits farther than 10 units along the ray are not returned.
            var maxDistance = 10;
            RaycastHit2D[] hits = Physics2D.RaycastAll(ray.origin, ray.direction, maxDistance);

            foreach(var it in hits)
            {
                // NOTE: ドラッグするやつ自身はスルー
                if (it.collider.gameObject == gameObject)
                {
                    continue;
                }

                var killer = it.collider.gameObject.GetComponent<IPointerDownHandler>();
                if (killer == null)
                {
                    continue;
                }

                killer.OnPointerDown(eventData);
            }
        }
    }
}
