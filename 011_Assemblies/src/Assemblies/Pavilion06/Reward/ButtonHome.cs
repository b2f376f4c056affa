/*
 * Home button that asks Root to confirm going back to the title. It follows the same guarded tap
 * flow as ButtonBack, but it also closes the advertise and calls ConfirmBackToTitle for Container.
 * 0.5 s after that call it reopens both the advertise and its own input.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using System.Collections;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion06.Reward {
    public class ButtonHome : Image, IAssemblySprite {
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
            // Only this button's input is closed here. The end buttons keep their state.
            eventReceivable = false;
            Container.instance.DeactivateAdvertise();

            sequence
                .InitOrLoad("BtnHome", false, -1)
                .PlaySE("Pavilion06/Common/SE_button_01")
                .Wait(0.3f)
                .WaitForFinishPlaySE()
                .Add(delegate () {
                    Root.instance.ConfirmBackToTitle<Container>();

                    sequence
                        .InitOrLoad("Delay", false, -1)
                        .Wait(0.5f)
                        .Add(delegate () {
                            // ActivateAdvertise does nothing while no advertise has been created.
                            Container.instance.ActivateAdvertise();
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
