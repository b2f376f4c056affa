/*
 * Faucet knob. It ignores taps until ProcessStart adds a finger guide and registers the tap
 * handler. The first tap turns off input, removes the guide, calls WashArea.ProcessWater and plays
 * the faucet sound.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion06.Prepare
{
    /// <summary>
    /// ノブ
    /// </summary>
    public class WashFaucet : Image, IAssemblySprite
    {
        public WashArea parent;
        private WashFinger finger;

        public override void Prepare() 
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // Returns false until WashArea assigns the parent that the tap handler calls.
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
        }

        public void ProcessStart()
        {
            finger = this.Instantiate<WashFinger>();
            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
        }
        
        void OnPointerDown(PointerEventData eventData)
        {
            eventReceivable = false;
            // The finger and the handler are both created in ProcessStart, so the finger exists
            // whenever this runs.
            Destroy(finger.gameObject);
            parent.ProcessWater();
            ZennoVik.Libraries.ResourceLoader.instance.PlaySE("Pavilion06/Prepare/SE_faucet", true);
        }
    }
}
