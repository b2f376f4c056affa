/*
 * Tutorial panel that slides into view and can shrink away. Perform creates the close button and
 * registers handlers for the pointer and drag events, forwarding clicks to the button's handler.
 * It then starts an "Init" sequence that waits 0.5 s and moves the panel 1000 units up over 1 s
 * with an overshooting ease. Hide scales the panel to nothing and returns how long that takes.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using UnityEngine;
using UnityEngine.EventSystems;
using ZennoVik.Tweens;

////////////////////////////////////////////////////////////////////////////////////////
///
namespace Assemblies.Pavilion05.Map
{
    public class TutorialImage : Image, IAssemblySprite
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

            var tutorialButtonClose = this.Instantiate<TutorialButtonClose>();

            // ハンドルしないとシステムイベント拾っちゃうらしい
            this.AddEventHandler(EventTriggerType.PointerDown, delegate(UnityEngine.EventSystems.PointerEventData eventData) {});
            this.AddEventHandler(EventTriggerType.BeginDrag, delegate(UnityEngine.EventSystems.PointerEventData eventData) {});
            // A click anywhere on the panel goes through the close button's handler, so that
            // handler's eventReceivable check also guards this path.
            this.AddEventHandler(EventTriggerType.PointerClick, delegate(UnityEngine.EventSystems.PointerEventData eventData) {
                tutorialButtonClose.OnPointerDown(eventData);
            });
            this.AddEventHandler(EventTriggerType.Drag, delegate(UnityEngine.EventSystems.PointerEventData eventData) {});
            this.AddEventHandler(EventTriggerType.EndDrag, delegate(UnityEngine.EventSystems.PointerEventData eventData) {});
            this.AddEventHandler(EventTriggerType.InitializePotentialDrag, delegate(UnityEngine.EventSystems.PointerEventData eventData) {});

            // The move is relative, so the panel ends 1000 units above wherever it was laid out.
            sequence.InitOrLoad("Init", false)
                .Wait(0.5f)
                .MoveByYWithWait(this, 1000f, 1f, EaseType.easeOutBack)
                .Run();
        }

        /// <summary>
        /// Returns the 1 s scale-out time so TutorialParent can delay destroying itself until the
        /// tween ends.
        /// </summary>
        public float Hide()
        {
            var totalTime = 1f;

            this.ScaleTo(Vector3.zero, totalTime, EaseType.easeInBack);
            return totalTime;
        }
    }
}
