/*
 * Backdrop that hosts the mission dialog. Perform creates the DialogContent, wires up pointer
 * events and drops the dialog into the camera's view. Hide refuses to run until a delayed step
 * marks the dialog closable. After that it shrinks the content and destroys the whole object.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion05.Map
{
    public class DialogParent : Image, IAssemblySprite
    {

        private DialogContent content;

        /// <summary>
        /// This stays false until 1.25 s into Perform's sequence, and it becomes false again once
        /// Hide has run. As a result Hide succeeds at most once per dialog.
        /// </summary>
        private bool closable;

        public DialogParent()
        {
           
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                imageSize = Container.instance.size * 5;
                size = Container.instance.size * 5;

                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            content = Instantiate<DialogContent>();

            // Event Trigger.
            AddEventHandler(EventTriggerType.PointerDown, delegate(PointerEventData eventData)
            {

            });

            AddEventHandler(EventTriggerType.PointerClick, delegate(PointerEventData eventData) {
                // Clicking the backdrop closes the dialog only while some missions are still
                // uncleared. Once all are cleared, this path never hides it.
                if (DAO.Prefs.GameDataPavilion05.GetClearedMission().Count < DAO.Prefs.GameDataPavilion05.GetMissionList().Count) {
                    if (Container.instance.HideDialog()) {
                        eventReceivable = false;
                    }
                }
            });

            AddEventHandler(EventTriggerType.PointerEnter, delegate(PointerEventData eventData)
            {

            });

            AddEventHandler(EventTriggerType.BeginDrag, delegate(PointerEventData eventData)
            {

            });

            AddEventHandler(EventTriggerType.EndDrag, delegate(PointerEventData eventData)
            {

            });

            // The dialog snaps to the 2D camera's x position at once. It then tweens to the
            // camera's y position over 0.5 s with a bounce.
            position += new Vector2(Root.instance.camera2D.transform.localPosition.x, 0.0f);
            
            MoveToY(Root.instance.camera2D.transform.localPosition.y, 0.5f, ZennoVik.Tweens.EaseType.easeOutBounce,  ZennoVik.Tweens.LoopType.none);

            // Hide stays blocked for 1.25 s, which is past the end of the 0.5 s drop.
            sequence.InitOrLoad("Init").Wait(1.25f).Add(()=>
            {
                closable = true;
            }).Run();
        }

        public bool Hide() {
            if (!closable) {
                return false;
            }

            // closable is cleared first, so a repeated call returns false instead of starting a
            // second close.
            closable = false;

            ZennoVik.Libraries.ResourceLoader.instance.PlaySE("Pavilion05/Common/SE_button_back");

            content.ScaleTo(Vector3.zero, 1.0f, ZennoVik.Tweens.EaseType.easeInBack, ZennoVik.Tweens.LoopType.none);

            // The object is destroyed at 1.05 s, just after the content's 1.0 s shrink has
            // finished.
            Destroy(this.gameObject, 1.05f);

            return true;
        }
    }
}
