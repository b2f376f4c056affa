/*
 * Finish button on the payment screen. A press disables input and plays the button sound. The
 * button is then set to 0.8 scale and springs back to full size over one second, and after a
 * further half second the launch mode is set to Menu and the Title project is loaded. Show fades
 * the button in and turns input back on.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Core.Images;
using ZennoVik.Assemblies.Core.Rects;
using ZennoVik.Assemblies.Core.Sprites;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using Models.Main;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using JalsaTia.Legacy.Common;
using JalsaTia.Legacy.Pavilions.Book01.PreemptiveBook02.Behaviours;
using JalsaTia.Legacy.Pavilions.Book01.PreemptiveBook02;
using Assemblies.Pavilion01.Jungle;
using JalsaTia.Common.Projects.Application.Enumerates;

namespace Assemblies.Pavilion02.Payment
{
    public class ButtonFinish : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        public ButtonFinish()
        {

        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                // Lifts the button by half its own height. For example, height 120 at y 0 ends at
                // y 60. This runs once during preparation, so later Shows do not move it again.
                position = new Vector2(position.x,
                    position.y + rect.sizeDelta.y / 2.0f);
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Input is cleared first, so a second tap during the animation cannot restart the
            // sequence; only Show turns it back on.
            eventReceivable = false;

            sequence.InitOrLoad("FinishPavilion02", false)
            .PlaySE("Pavilion02/Common/SE_02_button")
            .Add(() => scale = new Vector3(0.8f, 0.8f, 0.8f))
            .ScaleToWithWait(this, new Vector3(1.0f, 1.0f, 1.0f), 1.0f, EaseType.easeOutElastic)
            .Wait(0.5f)
            .Add(() =>
            {
                SingletonMonoBehaviour<Top>.instance.launchMode = Top.LaunchMode.Menu;
                PavilionLoader.Load(ProjectName.Title);
            })
            .Run();
        }

        public void Show()
        {
            FadeIn(0.5f, EaseType.easeInOutSine, LoopType.none);
            eventReceivable = true;
        }
    }
}
