/*
 * Close button for the mission dialog. Once the base Perform has run, it listens for pointer-down
 * and asks the shared Container to hide the dialog.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion05.Map
{
    public class DialogButtonClose : Image, IAssemblySprite
    {

        public DialogButtonClose()
        {
           
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
        }

        void OnPointerDown(PointerEventData eventData)
        {
            // HideDialog reports whether the hide went ahead. Only then is eventReceivable
            // cleared, so a refused request leaves the button working for another press.
            if (Container.instance.HideDialog())
            {
                eventReceivable = false;
            }
        }
    }
}
