/*
 * One tappable tool icon in the panel. Its image and position come from the index that ToolPanel
 * assigns, and a press advances the process.
 */
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion04.Extract
{
	public class ToolPanelItem : Image, IAssemblySprite
	{
		#region Public fields & properties

		/// <summary>
		/// -1 means not yet assigned. Preparation waits on it.
		/// </summary>
		private int _index = -1;
		public int index
		{
			get
			{
				return _index;
			}
			set
			{
				if(_index != value)
				{
					_index = value;
				}
			}
		}

		#endregion

		#region Private fields & properties

		/// <summary>
		/// Indexed by the tool's index, from 0 to 4. The entries alternate between raised and
		/// lowered heights across the tray.
		/// </summary>
		private static Vector2[] POSITION_LIST = new Vector2[]
		{
			new Vector2(-500f, -150f),
			new Vector2(-250f, -150f),
			new Vector2(0f, 0f),
			new Vector2(250f, -150f),
			new Vector2(500f, 0f)
		};

		#endregion

		#region MonoBehaviour functions
		#endregion

		#region Public functions

		/// <summary>
		/// オブジェクトの生成前の準備処理です。
		/// </summary>
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				// Returns false until ToolPanel has assigned an index.
				if(index == -1)
				{
					return false;
				}
				// The number is one-based and padded to two digits. For example, index 0 gives
				// "tool_item_01" and index 4 gives "tool_item_05".
				imageName = "tool_item_{0:D2}".Sprintf(index + 1);
				position = POSITION_LIST[index];
				return true;
			});
		}

		#region IAssemblySprite

		/// <summary>
		/// オブジェクトの生成処理です。
		/// </summary>
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}

		#endregion

		#region ToolItem

		public void Activate()
		{
			eventReceivable = true;
		}

		public void Deactivate()
		{
			eventReceivable = false;
		}

		public void Pump()
		{
			// Waits 1 s, grows to 1.5× over 1 s, waits 1 s, and shrinks back over 1 s.
			sequence.InitOrLoad("PumpTool", true).Wait(1).ScaleTo(this, Vector3.one * 1.5f, 1, EaseType.easeInOutSine).Wait(1)
				.ScaleTo(this, Vector3.one, 1, EaseType.easeInOutSine).Run();
		}
		public void Hide()
		{
			if(sequence.Exists("PumpTool"))
			{
				// Stopping mid-pump can leave the icon enlarged, so the scale is reset before the
				// fade.
				sequence.Load("PumpTool").StopImmediately();
				scale = Vector3.one;
			}
			FadeOut(0.5f);
		}

		private void OnPointerDown(PointerEventData eventData)
		{
			Container.instance.NextProcess();
		}

		#endregion

		#endregion

		#region Private functions
		#endregion
	}
}
