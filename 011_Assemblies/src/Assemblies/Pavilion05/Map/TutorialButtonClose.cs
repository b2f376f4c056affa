/*
 * Close button of the map tutorial. Once Perform has registered its pointer-down handler, the
 * first accepted press plays a button sound and asks the map container to hide the tutorial.
 * TutorialImage forwards its own clicks to the same handler, so tapping the panel closes it the
 * same way.
 */
using System.Collections;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using UnityEngine.EventSystems;

////////////////////////////////////////////////////////////////////////////////////////
///
namespace Assemblies.Pavilion05.Map
{
    public class TutorialButtonClose : Image, IAssemblySprite
    {
        //////////
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            this.AddEventHandler(EventTriggerType.PointerDown, this.OnPointerDown);
        }

        //////////
        public void OnPointerDown(PointerEventData eventData)
        {
            if (!this.eventReceivable)
            {
                return;
            }

            ResourceLoader.instance.PlaySE("Pavilion05/Common/SE_button_on");
            // Cleared before hiding, so a second press or a forwarded click from the panel is
            // ignored and HideTutorial runs once.
            this.eventReceivable = false;

            global::Assemblies.Pavilion05.Map.Container.instance.HideTutorial();
        }
    }
}
