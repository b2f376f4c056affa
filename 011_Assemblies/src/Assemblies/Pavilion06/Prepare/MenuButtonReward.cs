/*
 * Menu button that opens reward mode. Unlike the other two buttons, it logs no analytics and has
 * no halo; instead it starts a pump tween when it appears. On tap it turns off its own input,
 * deselects the others through the menu, lifts its sorting order and runs the same "Tap" sequence
 * of sound, 0.4 s scale pulse, voice and wait. That sequence ends in Container.StartRewardMode.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion06.Prepare
{
    /// <summary>
    /// メニュー画面 ボタン.
    /// </summary>
    public class MenuButtonReward : Image, IAssemblySprite
    {
        public MenuArea parent = null;

        public override void Prepare() 
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // Returns false until MenuArea assigns the parent used in the tap handler.
                if (parent == null)
                {
                    return false;
                }
                
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform() 
        {
            yield return StartCoroutine(base.Perform());

            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
            float pumpValue = 1f;
            // The durations, easing types, flag, count and pumpValue are passed to Pump unchanged.
            this.Pump(0.1f, ZennoVik.Tweens.EaseType.easeOutSine, 0.1f, ZennoVik.Tweens.EaseType.easeInBack, true, 3, pumpValue);
        }

        void OnPointerDown(PointerEventData eventData)
        {
            eventReceivable = false;
            parent.SelectedReward();
            // Lifting the order by 5 keeps the enlarged button above its neighbours.
            sortingOrder += 5;

            sequence.InitOrLoad("Tap")
            .PlaySE("Pavilion06/Common/SE_order")
            .ScaleToWithWait(this, Vector3.one * 1.1f, 0.2f)
            .ScaleToWithWait(this, Vector3.one, 0.2f)
            .PlayVoice("Pavilion06/Prepare/VO_mc_menu_done")
            .Wait(1).WaitForFinishPlayVoice().Add(() =>
            {
               Container.instance.StartRewardMode();
            }).Run();
        }

        public void NotSelected()
        {
            // With no halo to hide, deselection only turns off input.
            eventReceivable = false;
        }
    }
}
