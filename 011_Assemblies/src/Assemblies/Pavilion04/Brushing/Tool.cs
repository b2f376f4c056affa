/*
 * A tappable tool icon placed by index. Pump enables taps and starts a scaling pulse, and while
 * taps are enabled a pointer-down calls NextProcess on the Container. Hide disables taps, stops
 * any pulse, plays a selection sound, fades the icon out and destroys its GameObject.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Tweens;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion04.Brushing
{
	public class Tool : Image, IAssemblySprite
	{
		public static int TOTAL_AMOUNT = 2;

		private static List<Vector2> POSITION_LIST;

		private int _index = -1;
		private bool disabled = true;

		static Tool()
		{
			List<Vector2> list = new List<Vector2>();

			// Index 0 sits at (0, -150) and index 1 at (400, 0).
			list.Add(new Vector2(0f, -150f));
			list.Add(new Vector2(400f, 0f));

			POSITION_LIST = list;
		}

		public Tool()
		{
		}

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

		#region === Prepare & Perform ===

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(delegate()
			{
				// Reports not ready while index is still -1. ToolFrame assigns index right after
				// Instantiate.
				if (index == -1)
					return false;

				// The image number is offset by two, so index 0 uses tool_02 and index 1 uses
				// tool_03.
				imageName = "tool_{0:D2}".Sprintf(index + 2);

				position = POSITION_LIST[index];

				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}

		#endregion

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

			sequence
				.InitOrLoad("PumpTool", true, -1)
				.Wait(1f)
				.ScaleTo(this, Vector3.one * 1.5f, 1f, EaseType.easeInOutSine, LoopType.none)
				.Wait(1f)
				.ScaleTo(this, Vector3.one, 1f, EaseType.easeInOutSine, LoopType.none)
				.Run();
		}

		public void Hide()
		{
			Deactivate();

			// The pulse is stopped and the scale reset before the fade, so the tool does not fade
			// out while enlarged.
			if (sequence.Exists("PumpTool"))
			{
				sequence
					.Load("PumpTool", false)
					.StopImmediately();

				scale = Vector3.one;
			}

			sequence
				.Init("HideTool", false, -1)
				.PlaySE("Pavilion04/PlaqueCheck/SE_select_tool")
				.FadeOutWithWait(this, 0.5f, EaseType.easeInOutSine, LoopType.none)
				.Add(delegate()
				{
					Object.Destroy(gameObject);
				})
				.Run();
		}

		private void OnPointerDown(PointerEventData eventData)
		{
			// Taps are ignored until Pump has run and after Hide has been called.
			if (disabled)
				return;

			Container.instance.NextProcess();
		}
	}
}
