/*
 * One pressable tool slot that takes its sprite and position from its index, pulses to draw
 * attention and advances Container's process when pressed. The panel assigns index and calls
 * Activate or Deactivate to set eventReceivable. Hide stops any pulse, restores the scale and
 * fades out before destroying the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using UDebug = UnityEngine.Debug;
using UnityEngine.EventSystems;
using ZennoVik;

namespace Assemblies.Pavilion04.Cavity
{
	public class ToolPanelItem : Image, IAssemblySprite
	{
		/// <summary>
		/// -1 marks a slot with no index yet; the prepare step returns false until the panel
		/// assigns one.
		/// </summary>
		private int _index = -1;

		public ToolPanelItem()
		{
		}

		public int index { get{ return _index; } set { if (_index != value) { _index = value; } } }

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				if (index == -1) return false;
				// D2 pads to two digits, so index 3 gives tool_item_03.
				imageName = "tool_item_{0:D2}".Sprintf(index);
				// The index must be 0–5 to match the six entries.
				position = POSITION_LIST[index];
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			// Registered once, after base setup; each press reaches Container.instance.NextProcess
			// through OnPointerDown.
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}

		private static Vector2[] POSITION_LIST = {
			new Vector2(-500, -150),
			new Vector2(-300, -150),
			new Vector2(-100, -150),
			new Vector2( 100, -150),
			new Vector2( 300, -150),
			new Vector2( 500, -0),
		};


		public void Activate() { eventReceivable = true; }
		public void Deactivate() { eventReceivable = false; }

		public void Pump()
		{
			// InitOrLoad reuses an existing PumpTool sequence. The item waits 1 s, grows to 1.5×
			// over 1 s, waits 1 s and shrinks back over 1 s, four seconds in all.
			sequence.InitOrLoad("PumpTool", true)
				.Wait(1f).ScaleTo(this, Vector3.one * 1.5f, 1f, EaseType.easeInOutSine, LoopType.none)
				.Wait(1f).ScaleTo(this, Vector3.one, 1f, EaseType.easeInOutSine, LoopType.none)
				.Run();
		}

        public void Hide()
        {
			// A pulse may be mid-scale, so it is stopped and the scale reset to 1 first; without
			// this the item could fade out while still enlarged.
			if (sequence.Exists("PumpTool"))
			{
				sequence.Load("PumpTool").StopImmediately();
				scale = Vector3.one;
			}
            sequence.Init("HidePanelItemTool")
                .FadeOutWithWait(this
                    , 0.5f, EaseType.easeInOutSine, LoopType.none
                    )
                .Add(() =>
                    {
                        GameObject.Destroy(base.gameObject);
                    })
            .Run();
        }


		private void OnPointerDown(PointerEventData eventData)
		{
			Container.instance.NextProcess();
		}
	}
}
