/*
 * Menu button that starts burger making. On tap it turns off its own input, logs an analytics tap
 * and tells the menu to deselect the other buttons. It then lifts itself in sorting order and runs
 * a "Tap" sequence: a sound, a scale pulse from 1.0 to 1.1 and back over 0.4 s, a confirmation
 * voice, at least 1 s plus the end of the voice, and finally Container.ProcessApron. A
 * MenuSelected halo child stays until NotSelected hides it.
 */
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
    public class MenuButtonMake : Image, IAssemblySprite
    {
        public MenuArea parent = null;
        private MenuSelected menuSelected;

        public override void Prepare() 
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // Returns false until MenuArea assigns the parent, because the tap handler calls
                // back into it.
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

            // ButtonHalo
            menuSelected = this.Instantiate<MenuSelected>();
        }

        void OnPointerDown(PointerEventData eventData)
        {
            eventReceivable = false;
            ZennoVik.Libraries.SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(
                GoogleAnalyticsManager.EventAction.Tap, "Pavilion:06:Menu:Start:hamburger", 0);
            parent.SelectedMake();
            // Raising the order by 5 draws the enlarged button above the buttons next to it.
            sortingOrder += 5;

            sequence.InitOrLoad("Tap").PlaySE("Pavilion06/Common/SE_order").ScaleToWithWait(this, Vector3.one * 1.1f, 0.2f)
            .ScaleToWithWait(this, Vector3.one, 0.2f)
            .PlayVoice("Pavilion06/Prepare/VO_mc_menu_done")
            .Wait(1).WaitForFinishPlayVoice().Add(() =>
            {
                // Runs only after both the 1 s wait and the voice have finished.
                Container.instance.ProcessApron();
            }).Run();
        }

        public void NotSelected()
        {
            eventReceivable = false;
            // menuSelected exists only after Perform, so calling this earlier would dereference
            // null.
            menuSelected.Hide();
        }
    }
}
