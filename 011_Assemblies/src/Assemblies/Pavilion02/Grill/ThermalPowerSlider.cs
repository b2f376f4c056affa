/*
 * Horizontal drag knob. Prepare records its laid-out position. Perform creates a SignTarget and
 * registers drag handlers, so the target sign hides when a drag begins and reappears when it ends
 * while dragging is still enabled. Show puts the knob back at the recorded spot, attaches a
 * horizontal Draggable and shows the sign. When the Draggable callback finds x beyond 245, the
 * knob is locked at 245 and ShowGrillAnimation is called on Container.instance.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Core.Images;
using ZennoVik.Assemblies.Core.Rects;
using ZennoVik.Assemblies.Core.Sprites;
using ZennoVik.Behaviours;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assemblies.Pavilion02.Grill
{
    public class ThermalPowerSlider : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        private Vector2 originalPosition;
        private Draggable draggable;
        private SignTarget signTarget;

        public ThermalPowerSlider()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                // This position is saved once during preparation, so every Show can return the
                // knob here, even after Deactivate has pinned it at x 245.
                originalPosition = position;
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            signTarget = Instantiate<SignTarget>();

            AddEventHandler(EventTriggerType.BeginDrag, OnBeginDrag);
            AddEventHandler(EventTriggerType.EndDrag, OnEndDrag);
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            signTarget.Hide();
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            // Deactivate clears isActive once the threshold is passed, so the sign is no longer
            // shown after that point. This handler relies on Show having run first, because
            // draggable is assigned only in Activate.
            if (draggable.isActive == false)
                return;

            signTarget.Show();
        }

        public void Show()
        {
            position = originalPosition;
            Activate();

            signTarget.Show();
        }

        private void Activate()
        {
            draggable = Draggable.AddComponentTo(this, Draggable.DragType.Horizontal, false, null, () =>
            {
                if (245.0f < position.x)
                {
                    Deactivate();
                    Container.instance.ShowGrillAnimation();
                }
            });
            draggable.movableAmount = new Draggable.MovableAmount(0.0f, 0.0f, 390.0f, 0.0f);
        }

        public void Deactivate()
        {
            draggable.isActive = false;
            // Snaps the knob to exactly 245 however far past the threshold it went. For example, a
            // knob at x 300 is pulled back to (245, y).
            position = new Vector2(245.0f, position.y);
        }
    }
}
