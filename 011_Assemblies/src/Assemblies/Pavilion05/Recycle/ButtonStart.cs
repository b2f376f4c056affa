/*
 * A start button that pulses between normal size and 1.1 times that size. A press starts the game
 * through the container and removes the button.
 */
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion05.Recycle
{
    public class ButtonStart : Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(OnPrepareButtonStart);
        }
        private bool OnPrepareButtonStart()
        {
            return true;
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
            ScaleTo(
                UnityEngine.Vector3.one * 1.1f,
                1f,
                ZennoVik.Tweens.EaseType.easeInOutBack,
                ZennoVik.Tweens.LoopType.pingPong
                );
            AddEventHandler(UnityEngine.EventSystems.EventTriggerType.PointerDown, OnPointerDown);
        }
        private void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
        {
            // Events are switched off before Destroy, because Unity destroys the object only at
            // the end of the frame; this keeps a second press in that frame from calling GameStart
            // again.
            eventReceivable = false;
            Container.instance.GameStart();
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
