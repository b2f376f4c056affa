/*
 * A back button for the title screen. Once Perform finishes, a pointer press turns input off,
 * plays SE_button and calls the title Container's DoBack, then turns input back on after 0.5 s.
 * Show fades the button in over 0.25 s and allows input only when the fade ends.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion04.Title {
    public partial class ButtonBack : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite {

        #region delegates

        /// <summary>
        /// Always returns true, so this button adds no readiness condition to preparation.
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

        public void OnPointerDown(PointerEventData eventData) {

            // Switched off first so that repeated presses during the back transition are ignored
            // until the "Delay" sequence below turns it back on.
            eventReceivable = false;

            ZennoVik.Libraries.ResourceLoader.instance.PlaySE("Pavilion04/Common/SE_button");

            Container.instance.DoBack();

            // Uses the same named "Delay" sequence on every press; input comes back after a fixed
            // 0.5 s wait.
            sequence.InitOrLoad("Delay")
                .Wait(0.5f)
                .Add(() => {

                    eventReceivable = true;
                })
                .Run();
        }

        public void Show() {

            sequence.Init("ShowBackButton")
                .FadeInWithWait(this, 0.25f, ZennoVik.Tweens.EaseType.easeOutSine)
                .Add(() => {

                    eventReceivable = true;
                })
                .Run();
        }

        #endregion
    }
}
