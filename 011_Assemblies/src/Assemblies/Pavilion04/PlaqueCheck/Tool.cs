/*
 * One of three tools on the tool panel, whose index picks its image and position. Pump enables the
 * tool and scales it up and back to draw attention, and a tap while enabled advances the
 * container's process. Hide disables it, cancels the pump, fades it out and destroys its game
 * object.
 */
using System.Collections.Generic;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion04.PlaqueCheck
{
    public class Tool : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        public static int TOTAL_AMOUNT = 3;

        private int _index = -1;
        public int index
        {
            get
            {
                return _index;
            }
            set
            {
                if (_index != value)
                {
                    _index = value;
                }
            }
        }

        /// <summary>
        /// Starts disabled, and only Pump enables it, so taps before the pump are ignored.
        /// </summary>
        private bool disabled = true;

        public override void Prepare()
        {
            base.Prepare();

            // Waits until ToolFrame sets the index. Indexes 0 to 2 give tool_01 to tool_03 and
            // fixed positions; any other index keeps the prepared position.
            onPrepareDelegateList.Add(() =>
            {
                if (index == -1)
                {
                    return false;
                }
                imageName = "tool_{0:D2}".Sprintf(index + 1);
                switch (index)
                {
                    case 0:
                        position = new Vector2(-400, -150);
                        break;
                    case 1:
                        position = new Vector2(0, -150);
                        break;
                    case 2:
                        position = new Vector2(400, 0);
                        break;
                    default:
                        break;
                }
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return base.Perform();

            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
        }

        private void Activate()
        {
            disabled = false;
        }

        private void Deactivate()
        {
            disabled = true;
        }

        public void Pump()
        {
            Activate();
            // One pulse: wait 1 s, scale to 1.5 over 1 s, wait 1 s, then scale back over 1 s, with
            // no loop.
            sequence.InitOrLoad("PumpTool")
                .Wait(1.0f)
                .ScaleTo(this, Vector3.one * 1.5f, 1.0f, EaseType.easeInOutSine, LoopType.none)
                .Wait(1.0f)
                .ScaleTo(this, Vector3.one, 1.0f, EaseType.easeInOutSine, LoopType.none)
                .Run();
        }

        public void Hide()
        {
            Deactivate();
            // Resets the scale only if a pump had started, since stopping may leave the tool
            // mid-pulse.
            if (sequence.Exists("PumpTool"))
            {
                sequence.Load("PumpTool").StopImmediately();
                scale = Vector3.one;
            }
            sequence.Init("HideTool")
                .PlaySE(Container.RESOURCE_PREFIX + "SE_select_tool") 
                .FadeOutWithWait(this, 0.5f, EaseType.easeInOutSine, LoopType.none)
                .Add(() =>
                    {
                        Destroy(gameObject);
                    })
                .Run();
        }

        private void OnPointerDown(PointerEventData eventData)
        {
            if (disabled)
            {
                return;
            }

            // From Start, the container responds by hiding the panel and this tool.
            Container.instance.NextProcess();
        }
    }
}
