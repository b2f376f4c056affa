/*
 * A pause button. On pointer-down it plays a button sound and sends an Escape key-up through the
 * key event manager. It also refuses further events for 0.5 s, so a quick second tap doesn't send
 * a second Escape.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion04.Common
{
    public class ButtonPause : Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();

            this.onPrepareDelegateList.Add(delegate ()
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return this.StartCoroutine(base.Perform());
            this.AddEventHandler(EventTriggerType.PointerDown, this.OnPointerDown);
        }

        private void OnPointerDown(PointerEventData eventData)
        {
            // Turned off before dispatching, and back on after the 0.5 s Delay sequence.
            this.eventReceivable = false;
            this.sequence.InitOrLoad("Delay").Wait(0.5f).Add(delegate ()
            {
                this.eventReceivable = true;
            }).Run();
            ResourceLoader.instance.PlaySE("Pavilion04/Common/SE_button");
            Root.instance.keyEventManager.DispatchKeyUpEvent(KeyCode.Escape);
        }
    }
}
