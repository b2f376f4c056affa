/*
 * Menu button that starts sell mode, built the same way as the make button. Perform adds the tap
 * handler and a MenuSelected halo. A tap turns off input, logs a crew-start analytics tap,
 * deselects the other buttons, lifts the sorting order and runs the "Tap" sequence: a sound, a
 * scale pulse from 1.0 to 1.1 and back over 0.4 s, a confirmation voice, then at least 1 s and the
 * end of the voice. Only then does Container.StartSellMode run.
 */
using ZennoVik.Assemblies.Animation;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion06.Prepare
{
    /// <summary>
    /// メニュー画面 ボタン.
    /// </summary>
    public class MenuButtonSell : Image, IAssemblySprite
    {
        public MenuArea parent = null;
        private MenuSelected menuSelected;

        public override void Prepare() 
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // Returns false until MenuArea assigns the parent the tap handler calls.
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

            menuSelected = this.Instantiate<MenuSelected>();
        }

        void OnPointerDown(PointerEventData eventData)
        {
            eventReceivable = false;
            ZennoVik.Libraries.SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(
                GoogleAnalyticsManager.EventAction.Tap, "Pavilion:06:Menu:Start:crew", 0);

            parent.SelectedSell();
            // Raising the order by 5 draws the scaled-up button over the others.
            sortingOrder += 5;

            sequence.InitOrLoad("Tap").PlaySE("Pavilion06/Common/SE_order")
            .ScaleToWithWait(this, Vector3.one * 1.1f, 0.2f)
            .ScaleToWithWait(this, Vector3.one, 0.2f)
            .PlayVoice("Pavilion06/Prepare/VO_mc_menu_done")
            .Wait(1).WaitForFinishPlayVoice().Add(() =>
            {
               Container.instance.StartSellMode();
            }).Run();
        }
        
        public void NotSelected()
        {
            eventReceivable = false;
            // The halo is created in Perform, so this must not run before Perform.
            menuSelected.Hide();
        }
    }
}
