/*
 * A full-screen backing layer that owns one point dialog. The caller sets dialogType and the
 * callbacks; Perform creates the DialogContent, links it to this parent, catches pointer events on
 * the backing and drops the dialog in at the camera. A pointer release on the backing acts like
 * No. Hide shrinks the content and destroys the whole object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion05.Common.PointDialog {
    public partial class DialogParent : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite {

        public enum DialogType {
	
            Unknown = -1,
            Stamina = 0,
            NotInstalled,
            UsePointConfirm,
            UsePointComplete,
            UsePointNotEnough,
            UsePointFailed
        }

        #region variables

        public DialogType dialogType = DialogType.Unknown;

        public DialogButtonYes.OnPointerDownDelegate onPointerDownYesDelegate;

        public DialogButtonNo.OnPointerDownDelegate onPointerDownNoDelegate;

        public DialogButtonAgree.OnPointerDownDelegate onPointerDownAgreeDelegate;

        DialogContent content;

        #endregion

        #region methods

        public override void Prepare() {

            base.Prepare();
            onPrepareDelegateList.Add(() => {

                // Returns false while dialogType still holds the Unknown default, so the caller
                // must set a real type.
                if (dialogType == DialogType.Unknown) { return false; }

                // Five times the screen size on both axes; for example, 1280x720 becomes
                // 6400x3600, so the backing stays across the view after the camera offset below.
                imageSize = ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension * 5;
                size = ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension * 5;
                
                return true;
            });
        }

        public override IEnumerator Perform() {
            
            yield return StartCoroutine(base.Perform());

            content = Instantiate<DialogContent>();
            content.parent = this;
            
            AddEventHandler(EventTriggerType.PointerDown, (PointerEventData eventData) => {

            });

            AddEventHandler(EventTriggerType.PointerUp, (PointerEventData eventData) => {

                // Input is turned off before the callback runs, so a second release cannot trigger
                // it again.
                eventReceivable = false;
                onPointerDownNoDelegate();
            });

            AddEventHandler(EventTriggerType.Drag, (PointerEventData eventData) => {

            });

            AddEventHandler(EventTriggerType.BeginDrag, (PointerEventData eventData) => {
                
            });

            AddEventHandler(EventTriggerType.EndDrag, (PointerEventData eventData) => {
                
            });

            // Shifts x by the 2D camera's local x and tweens y to the camera's y over 0.5 s with a
            // bounce. The dialog therefore lands where the camera currently is.
            position += new Vector2(Root.instance.camera2D.transform.localPosition.x, 0);
            MoveToY(Root.instance.camera2D.transform.localPosition.y, 0.5f, ZennoVik.Tweens.EaseType.easeOutBounce);
            ZennoVik.Libraries.SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, string.Format("Pavilion:05:Mission:Dialog:{0}", dialogType.ToString()));
        }

        public void Hide(float delay = 1.0f) {

            ZennoVik.Libraries.ResourceLoader.instance.PlaySE("Pavilion05/Common/SE_button_back");
            content.ScaleTo(Vector3.zero, delay, ZennoVik.Tweens.EaseType.easeInBack);
            // Destroy waits 0.05 s past the shrink: the default 1.0 gives 1.05 s, and Close's 0.5
            // gives 0.55 s.
            Destroy(gameObject, delay + 0.05f);
        }

        #endregion
    }
}
