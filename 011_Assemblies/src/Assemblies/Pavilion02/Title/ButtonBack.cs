/*
 * Back button for the title screen. Show fades it in without enabling input, and the Container
 * calls Activate later so it can receive taps. A press plays a sound, asks the Container to go
 * back, and reopens input half a second later.
 */
using System.Collections;
using UnityEngine.EventSystems;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion02.Title
{
    public class ButtonBack : Image, IAssemblySprite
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

        public void Show()
        {
            FadeIn(0.5f, EaseType.easeInOutSine);
        }

        /// <summary>
        /// アクティブ化
        /// </summary>
        public void Activate()
        {
            eventReceivable = true;
        }

        /// <summary>
        /// On Pointer Down
        /// </summary>
        /// <param name="eventData">Event data.</param>
        public void OnPointerDown(PointerEventData eventData)
        {
            eventReceivable = false;

            ResourceLoader.instance.PlaySE("Pavilion02/Common/SE_02_button");

            Container.instance.DoBack();

            // InitOrLoad reuses the "Delay" sequence on repeated taps; input comes back after 0.5
            // s, so the button can be pressed again if the screen stays.
            sequence.InitOrLoad("Delay", false).Wait(0.5f).Add(() =>
            {
                eventReceivable = true;
            }).Run();
        }
    }
}
