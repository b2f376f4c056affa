/*
 * A No button in the point dialog. After the base Perform finishes, a pointer press calls the
 * callback assigned to onPointerDownDelegate, and does nothing if none was assigned.
 */
using System.Collections;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion05.Common.PointDialog {
    public partial class DialogButtonNo : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite {

        public delegate void OnPointerDownDelegate();

        #region variables

        /// <summary>
        /// DialogContent assigns this for Stamina and UsePointConfirm dialogs. It forwards to
        /// DialogParent's No callback, which is checked for null only at press time.
        /// </summary>
        public OnPointerDownDelegate onPointerDownDelegate;

        #endregion

        #region delegates

        /// <summary>
        /// Always true; the button adds no readiness condition.
        /// </summary>
        private static ZennoVik.Assemblies.Base.OnPrepareDelegate didPrepareViewDelegate = () => {

            return true;
        };

        #endregion

        #region methods

        public override void Prepare() {

            base.Prepare();
            onPrepareDelegateList.Add(didPrepareViewDelegate);
        }

        public override IEnumerator Perform() {

            yield return StartCoroutine(base.Perform());
            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
        }

        private void OnPointerDown(PointerEventData eventData) {

            if (onPointerDownDelegate != null) {

                onPointerDownDelegate();
            }
        }

        #endregion
    }
}
