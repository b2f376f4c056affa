/*
 * Back button on the reward screen that switches to the Prepare container. A tap is ignored while
 * Root reports backRock or isToggling. Otherwise input is closed and the button sound plays. After
 * at least 0.3 s, and once the sound has ended, TogglePrepare runs, and input opens again 0.5 s
 * later.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using System.Collections;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion06.Reward {
    public class ButtonBack : Image, IAssemblySprite {
        //===============================================
        // Method
        //===============================================
        public override void Prepare() {
            base.Prepare();
            onPrepareDelegateList.Add(delegate () {
                return true;
            });
        }

        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
        }

        private void OnPointerDown(PointerEventData eventData) {
            if (Root.instance.backRock || Root.instance.isToggling) {
                return;
            }
            // Closed before the sequence starts and reopened only by the nested Delay step.
            eventReceivable = false;

            sequence
                .InitOrLoad("BtnHome", false, -1)
                .PlaySE("Pavilion06/Common/SE_button_01")
                .Wait(0.3f)
                .WaitForFinishPlaySE()
                .Add(delegate () {
                    // The same sequence object is then reused under the Delay key for the step
                    // that reopens input.
                    Container.instance.TogglePrepare();

                    sequence
                        .InitOrLoad("Delay", false, -1)
                        .Wait(0.5f)
                        .Add(delegate () {
                            eventReceivable = true;
                        })
                        .Run()
                    ;
                })
                .Run()
            ;
        }
    }
}
