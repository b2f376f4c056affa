/*
 * Draggable turner image. Show returns it to its prepared position, fades it in over half a second
 * and attaches a horizontal Draggable. When the Draggable callback finds x below 290, dragging is
 * disabled and ShowGrillAnimation is called on Container.instance. Hide, Move and OffScreen are
 * plain tweens: a half-second fade out, a shift of 400 to the left, and a two-second slide 1000
 * left and 1000 up.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Core.Images;
using ZennoVik.Assemblies.Core.Rects;
using ZennoVik.Assemblies.Core.Sprites;
using ZennoVik.Behaviours;
using ZennoVik.Tweens;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assemblies.Pavilion02.Grill
{
    public class Turner : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        private Vector2 originalPosition;
        private Draggable draggable;

        public Turner()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                originalPosition = position;
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void Show()
        {
            // Each Show starts from the position saved in Prepare, which undoes any earlier Move
            // or OffScreen shift.
            position = originalPosition;
            FadeIn(0.5f, EaseType.linear, LoopType.none);

            Activate();
        }

        public void Activate()
        {
            // Every Show calls Activate again, so a new Draggable is added each time and the field
            // keeps only the latest one.
            draggable = Draggable.AddComponentTo(this, Draggable.DragType.Horizontal, false, null, () =>
            {
                if (position.x < 290.0f)
                {
                    Deactivate();
                    Container.instance.ShowGrillAnimation();
                }
            });
            draggable.movableAmount = new Draggable.MovableAmount(50.0f, 0.0f, 0.0f, 0.0f);
        }

        public void Deactivate()
        {
            // Unlike ThermalPowerSlider.Deactivate, this does not snap the turner to the
            // threshold; it stays where the drag left it.
            draggable.isActive = false;
        }

        public void Hide()
        {
            FadeOut(0.5f, EaseType.linear, LoopType.none);
        }

        public void Move()
        {
            MoveByX(-400.0f, 0.5f, EaseType.easeOutSine, LoopType.none);
        }

        public void OffScreen()
        {
            // The target keeps the current y offset logic but sets z to 1 instead of reusing the
            // current z.
            MoveTo(new Vector3(position.x - 1000.0f, position.y + 1000.0f, 1.0f), 2.0f, EaseType.easeInOutSine, LoopType.none);
        }
    }
}
