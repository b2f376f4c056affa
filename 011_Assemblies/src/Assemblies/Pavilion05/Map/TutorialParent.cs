/*
 * Root of the map tutorial. Perform plays the opening voice line, creates the tutorial panel and
 * registers handlers for the pointer and drag events on the parent itself. Hide asks the panel to
 * scale away and then destroys this object once the panel's tween has had time to end. The panel
 * is created in Perform, so Hide depends on Perform having run first.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using UnityEngine;
using ZennoVik.Libraries;

////////////////////////////////////////////////////////////////////////////////////////
///
namespace Assemblies.Pavilion05.Map
{
    public class TutorialParent : Image, IAssemblySprite
    {
        /// <summary>
        /// Assigned in Perform; Hide dereferences it, so calling Hide before Perform has created
        /// the panel would fail.
        /// </summary>
        private TutorialImage image;
        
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
            
            ResourceLoader.instance.PlayVoice("Pavilion05/Map/VO_map_start_01");

            this.image = this.Instantiate<TutorialImage>();

            // ハンドルしないとシステムイベント拾っちゃうらしい
            this.AddEventHandler(UnityEngine.EventSystems.EventTriggerType.PointerDown, delegate(UnityEngine.EventSystems.PointerEventData eventData) {});
            this.AddEventHandler(UnityEngine.EventSystems.EventTriggerType.BeginDrag, delegate(UnityEngine.EventSystems.PointerEventData eventData) {});
            this.AddEventHandler(UnityEngine.EventSystems.EventTriggerType.Drag, delegate(UnityEngine.EventSystems.PointerEventData eventData) {});
            this.AddEventHandler(UnityEngine.EventSystems.EventTriggerType.EndDrag, delegate(UnityEngine.EventSystems.PointerEventData eventData) {});
            this.AddEventHandler(UnityEngine.EventSystems.EventTriggerType.InitializePotentialDrag, delegate(UnityEngine.EventSystems.PointerEventData eventData) {});
        }

        public void Hide()
        {
            // The panel returns 1 s, so the parent and its children are destroyed 1.05 s after
            // Hide, 0.05 s after the tween's nominal end.
            var remain = this.image.Hide();

            // remainを過ぎたらthisをdestroy
            Destroy(this.gameObject, remain + 0.05f);
        }
    }
}
