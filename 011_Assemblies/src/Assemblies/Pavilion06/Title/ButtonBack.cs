/*
 * Back button for the title screen that hands each accepted tap to Container.instance.DoBack.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.UI.ChildLock;
using ZennoVik.Utilities;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion06.Title
{
    public class ButtonBack : Image, IAssemblySprite {
        public override void Prepare() {
            base.Prepare();
            onPrepareDelegateList.Add(delegate{
                return true;
            });
        }
    
        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
        }
    
        private void OnPointerDown(PointerEventData eventData) {
            // Input is switched off before DoBack and restored only by the Delay sequence 0.5 s
            // later, so quick repeated taps cannot call DoBack twice in that window.
            eventReceivable = false;
            Container.instance.DoBack();
            sequence.InitOrLoad("Delay").Wait(0.5f).Add(delegate {
                eventReceivable = true;
            }).Run();
        }
    }
}
