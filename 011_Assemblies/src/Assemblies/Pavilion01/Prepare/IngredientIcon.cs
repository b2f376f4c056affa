/*
 * Shows one draggable ingredient in the list, sized and spaced by how many ingredients the current
 * cake type has. It stays at scale zero until Show grows it. Perform attaches the Penetratable and
 * Draggable components and the pointer handlers, and builds the looping "Pump" sequence. Activate
 * enables dragging and runs Pump, while Deactivate stops it. Only the icon whose index equals
 * Container's currentIconDropIndex can be grabbed. Drop spawns one or two IngredientMoving sprites
 * in Container's regionIcon and destroys the icon. Activate, Deactivate and the drag handlers use
 * draggable, which is assigned only in Perform.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using Models.Pavilion01;
using Models.Pavilion01.Enumerates;
using UnityEngine;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion01.Prepare
{
    public class IngredientIcon : Image, IAssemblySprite
    {
        public IngredientType ingredientType;
        /// <summary>
        /// -1 means no list slot has been assigned yet.
        /// </summary>
        public int index = -1;

        private Draggable draggable;

        /// <summary>
        /// The resting size that every scale change in this class returns to.
        /// </summary>
        private Vector3 baseScale = Vector3.one;

        /// <summary>
        /// Set when Drop begins and never cleared, so later Drop calls do nothing.
        /// </summary>
        private bool _nowDropping = false;

        public bool nowDropping
        {
            get { return _nowDropping; }
        }

        public override void Prepare()
        {
            base.Prepare();


            onPrepareDelegateList.Add(() =>
            {
                if (index == -1) return false;
                if (ingredientType == IngredientType.None) return false;

                position = new Vector3(0f, CalculateY(), -30f);
                // A five-ingredient list shrinks icons to 0.75, and any other count keeps 1.0.
                baseScale = Vector3.one * (Models.Pavilion01.Prepare.ingredientListMap[Cake.instance.cakeType].Count == 5 ? 0.75f : 1.0f);
                // Starts invisible at zero scale, so the icon appears only when Show tweens it to
                // baseScale.
                scale = Vector3.zero;
                imageName = ingredientType.ToString().ToLowerSnakeCase();

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            Penetratable.AddComponentTo(this, Penetratable.PenetrateFlags.ALL);

            draggable = Draggable.AddComponentTo(this);
            // Dragging stays off until Activate runs.
            draggable.isActive = false;

            AddEventHandler(EventTriggerType.PointerEnter, eventdata =>
            {
            });

            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
            AddEventHandler(EventTriggerType.BeginDrag, OnBeginDrag);
            AddEventHandler(EventTriggerType.EndDrag, OnEndDrag);

            // Built with the loop flag but not run here; Activate starts it. Each pass waits one
            // second, grows to 1.2 times baseScale, then shrinks back, taking half a second for
            // each step.
            sequence
                .Init("Pump", true)
                .Wait(1f)
                .ScaleToWithWait(this, baseScale * 1.2f, 0.5f, EaseType.easeInOutSine)
                .ScaleToWithWait(this, baseScale, 0.5f, EaseType.easeInOutSine);
        }

        public void Show()
        {
            ScaleTo(baseScale, 0.5f, EaseType.easeOutBack);
        }

        public void Activate()
        {
            draggable.isActive = true;

            // Snaps to the resting size first, so the pump always starts from baseScale even if
            // Show's tween had not finished.
            scale = baseScale;

            sequence
                .Load("Pump", true)
                .Run(true);
        }

        public void Deactivate()
        {
            // Stops the pump, then removes the tween components left on the game object so nothing
            // keeps changing the scale after it is reset.
            sequence.Load("Pump", false).StopImmediately();

            gameObject.RemoveComponent<iTween>();
            gameObject.RemoveComponent<Scale>();

            scale = baseScale;
        }

        private void OnBeginDrag(PointerEventData eventData)
        {
            if (draggable.isActive)
            {
                // Enlarges the icon to 1.25 times baseScale only when dragging is enabled.
                scale = baseScale * 1.25f;
            }
        }

        private void OnPointerDown(PointerEventData eventData)
        {
            // Raises the icon above its neighbours while it is pressed; OnEndDrag lowers it again.
            // The raise happens on every press, even when the icon is not the current one.
            sortingOrder++;
            
            // Only the icon whose turn it is gets grabbed. Its pump is stopped while held, and it
            // becomes Container's gripped ingredient.
            if (Container.instance.currentIconDropIndex == index)
            {
                Deactivate();
                Container.instance.ingredientGripping = this;
            }
        }

        private void OnEndDrag(PointerEventData eventData)
        {
            sortingOrder--;

            scale = baseScale;
            // Clears the grip on every drag end. The pump restarts only if this icon is still the
            // current one.
            Container.instance.ingredientGripping = null;

            if (Container.instance.currentIconDropIndex == index)
            {
                Activate();
            }
        }

        private float CalculateY()
        {
            int count = Models.Pavilion01.Prepare.ingredientListMap[Cake.instance.cakeType].Count;

            // Spacing is 1200 divided by the count. With 4 items the list starts at 450: index 0
            // gives 450 and index 3 gives -450. With 5 items the step is 240 and the list starts
            // at 480: index 0 gives 480 and index 4 gives 480 - 960 = -480.
            return index * 1200f / count * -1 + (count == 4 ? 450 : 480);

        }

        public void Drop()
        {
            // Returns early if a drop is already under way or Perform has not yet created the
            // Draggable.
            if (_nowDropping) return;
            if (draggable == null) return;

            _nowDropping = true;

            // Both the component and its active flag are turned off so the icon cannot be dragged
            // again during the drop.
            draggable.enabled = false;
            draggable.isActive = false;

            sequence
                .Init("Drop", false)
                .Add(() =>
                {
                    // The moving sprite is created in regionIcon and starts at the icon's
                    // position.
                    Container.instance.ingredientMoving = Container.instance.regionIcon.Instantiate<IngredientMoving>();
                    Container.instance.ingredientMoving.position = position;

                    switch (ingredientType)
                    {
                        // Combined ingredients split into two moving sprites. The main one carries
                        // the named second ingredient, and a substitute marked isSubstitute
                        // carries the bovine milk.
                        case IngredientType.BovineMilkAndButter:
                            Container.instance.ingredientMoving.ingredientType = IngredientType.Butter;

                            Container.instance.ingredientMovingSubstitute =
                                Container.instance.regionIcon.Instantiate<IngredientMoving>();
                            Container.instance.ingredientMovingSubstitute.isSubstitute = true;
                            Container.instance.ingredientMovingSubstitute.position = position;
                            Container.instance.ingredientMovingSubstitute.ingredientType = IngredientType.BovineMilk;
                            break;

                        case IngredientType.BovineMilkAndCream:
                            Container.instance.ingredientMoving.ingredientType = IngredientType.BovineCream;

                            Container.instance.ingredientMovingSubstitute =
                                Container.instance.regionIcon.Instantiate<IngredientMoving>();
                            Container.instance.ingredientMovingSubstitute.isSubstitute = true;
                            Container.instance.ingredientMovingSubstitute.position = position;
                            Container.instance.ingredientMovingSubstitute.ingredientType = IngredientType.BovineMilk;
                            break;

                        // Any other type is passed to the single moving sprite unchanged.
                        default:
                            Container.instance.ingredientMoving.ingredientType = ingredientType;
                            break;
                    }

                })
                .WaitForInstantiate(Container.instance.ingredientMoving)
                .Add(() =>
                {
                    // Releases the grip and removes the icon once the moving sprite stands in for
                    // it.
                    Container.instance.ingredientGripping = null;

                    Destroy(gameObject);
                })
                .Run();
        }
    }
}
