/*
 * Lets an Image be dragged while keeping the grab offset. On drag start it records where the
 * pointer sits relative to the element in ParentTransform's local space. On each drag event it
 * places the element so that offset is preserved.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Util;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Jalsatia.Soltadex.Presentation.Prototype.View.Intestine
{
    [RequireComponent(typeof(Image))]
    public class Draggable : UIBehaviour
    {
        public RectTransform ParentTransform;

        private RectTransform rectTransform;

        /// <summary>
        /// Pointer local position minus element local position, captured at drag start.
        /// </summary>
        private Vector2 startPositionOffset = Vector2.zero;

        protected override void Start()
        {
            base.Start();

            this.rectTransform = this.GetComponent<RectTransform>();

            this.OnBeginDragAsObservable()
                .Select(data => this.ParentTransform.GetLocalPositionByScreenPointOnScreenSpaceCamera(Camera.main, data.position))
                .Select(it => (Vector3)it)
                .Subscribe(it => this.startPositionOffset = it - this.rectTransform.localPosition)
                .AddTo(this);

            this.OnDragAsObservable()
                .Subscribe(it => this.Drag(it))
                .AddTo(this);
        }

        private void Drag(PointerEventData data)
        {
            // If the drag began with the pointer at (120, 40) and the element at (100, 30), the
            // offset is (20, 10); a pointer at (150, 60) then puts the element at (130, 50)
            // instead of snapping it to the pointer.
            var localPosition = this.ParentTransform
                .GetLocalPositionByScreenPointOnScreenSpaceCamera(Camera.main, data.position) - this.startPositionOffset;

            this.rectTransform.localPosition = (Vector3)localPosition;
        }
    }
}
