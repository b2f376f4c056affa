/*
 * Next button on the topping screen that fades in over 0.5 s and accepts input only after the
 * fade. A press goes through the root to swap the topping Container for the Eat Container.
 */
using System.Collections;
using UnityEngine.EventSystems;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion02.Topping
{
    public class ButtonNext : Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
        }

        /// <summary>
        /// On Pointer Down
        /// </summary>
        /// <param name="eventData">Event data.</param>
        public void OnPointerDown(PointerEventData eventData)
        {
            // The type arguments name the Eat Container to bring in and this namespace's Container
            // to toggle away; unlike the title buttons, eventReceivable is left unchanged here.
            Root.instance.ToggleContainer<Assemblies.Pavilion02.Eat.Container, Container>();
        }

        /// <summary>
        /// 表示
        /// </summary>
        public void Show()
        {
            sequence.Init("ShowNextButton", false).
                FadeInWithWait(this, 0.5f, EaseType.easeInOutSine).Add(() =>
                {
                    eventReceivable = true;
                }).
                Run();
        }
    }
}
