/*
 * One of three tool icons, placed and named by index. It ignores taps until Pump activates it and
 * starts a scale pulse. An active tap calls Container.instance.NextProcess. Hide deactivates it,
 * cancels the pulse, plays a selection sound, fades it out and destroys its GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion04.Cleaning
{
    public class Tool : Image, IAssemblySprite
    {
        public static int TOTAL_AMOUNT = 3;
        private static List<Vector2> POSITION_LIST = new List<Vector2>()
        {
            new Vector2(-400.0f, -150.0f),
            new Vector2(0.0f, 0.0f),
            new Vector2(400.0f, -150.0f),
        };
        
        private int _index = -1;
        /// <summary>
        /// Starts true, so taps before Pump do nothing.
        /// </summary>
        private bool disabled = true;

        public int index
        {
            get
            {
                return this._index;
            }
            set
            {
                if (this._index != value)
                {
                    this._index = value;
                }
            }
        }

        public override void Prepare()
        {
            base.Prepare();

            this.onPrepareDelegateList.Add(delegate ()
            {
                if (this.index == -1)
                {
                    return false;
                }
                this.imageName = "tool_{0:D2}".Sprintf(this.index + 1);
                this.position = POSITION_LIST[this.index];
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return this.StartCoroutine(base.Perform());
            // The handler is attached only after the base Perform has finished.
            this.AddEventHandler(EventTriggerType.PointerDown, this.OnPointerDown);
        }

        private void Activate()
        {
            this.disabled = false;
        }

        private void Deactivate()
        {
            this.disabled = true;
        }

        public void Pump()
        {
            this.Activate();
            // Waits 1 s, grows to 1.5x over 1 s, waits 1 s, then shrinks back to 1x over 1 s.
            this.sequence.InitOrLoad("PumpTool", true).Wait(1.0f).ScaleTo(this, Vector3.one * 1.5f, 1.0f, EaseType.easeInOutSine).Wait(1.0f).ScaleTo(this, Vector3.one, 1.0f, EaseType.easeInOutSine).Run();
        }
        public void Hide()
        {
            this.Deactivate();
            // Stops any pulse and resets the scale so that the fade-out starts from normal size.
            if (this.sequence.Exists("PumpTool"))
            {
                this.sequence.Load("PumpTool").StopImmediately();
                this.scale = Vector3.one;
            }
            this.sequence.Init("HideTool").PlaySE("Pavilion04/PlaqueCheck/SE_select_tool").FadeOutWithWait(this, 0.5f, EaseType.easeInOutSine).Add(delegate ()
            {
                // The GameObject is destroyed after the fade, so the Tool must not be used after
                // Hide.
                Destroy(this.gameObject);
            }).Run();
        }

        private void OnPointerDown(PointerEventData eventData)
        {
            if (this.disabled)
            {
                return;
            }
            Container.instance.NextProcess();
        }
    }
}
