/*
 * A full-screen background that catches pointer releases outside any box. Releasing a dragged item
 * here counts as a wrong drop.
 */
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion05.Recycle
{
    public class Background : Image, IAssemblyRawImage
    {
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(OnPrepareBackground);
        }
        private bool OnPrepareBackground()
        {
            return true;
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            AddEventHandler(UnityEngine.EventSystems.EventTriggerType.PointerUp, OnPointerUp);
        }
        private void OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData)
        {
            // A release with nothing being dragged scores nothing. The drag is cleared in both
            // cases.
            if (Container.instance.nowDraggingItem != null)
                Container.instance.DoNotCorrect();
            Container.instance.nowDraggingItem = null;
        }
    }
}
