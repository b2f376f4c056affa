/*
 * Tool tray that slides up, highlights the current tool and waits for its tap, then slides down
 * and advances to the next tool. It creates a frame and TOOL_AMOUNT items in Perform, giving each
 * item its array index.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System.Collections;

namespace Assemblies.Pavilion04.Extract
{
	public class ToolPanel : ZennoVik.Assemblies.Core.Rect
	{
		#region Public fields & properties
		#endregion

		#region Private fields & properties

		/// <summary>
		/// Must match the length of ToolPanelItem.POSITION_LIST, because each item reads its
		/// position by index.
		/// </summary>
		private const int TOOL_AMOUNT = 5;

		private ToolPanelItem[] tools;

		/// <summary>
		/// Starts at 0 and only grows, by one per Hide. After five Hide calls it reaches 5, and a
		/// further Show would index past the end of tools.
		/// </summary>
		private int currentToolIndex;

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
				tools = new ToolPanelItem[TOOL_AMOUNT];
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
			Instantiate<ToolPanelFrame>();
			for (int i = 0; i < tools.Length; i++) 
			{
				// The index is set right after creation. The item's prepare delegate reports false
				// until it holds a value other than -1.
				tools[i] = Instantiate<ToolPanelItem>();
				tools[i].index = i;
			}
		}

		#endregion

		#region ToolPanel
		public void Show()
		{
			// Slides up by the panel's own height. The current tool is pumped and made tappable
			// only after the slide finishes.
			sequence.Init("ShowToolPanel").MoveByYWithWait(this, rect.sizeDelta.y, 1, EaseType.easeInOutSine).Add(() => 
			{
				tools[currentToolIndex].Pump();
				tools[currentToolIndex].Activate();
			}).Run();
		}

		public void Hide()
		{
			// The tool is deactivated and hidden before the slide down. The index advances last,
			// so Show and Hide must alternate.
			sequence.Init("HideToolPanel").PlaySE("Pavilion04/Common/SE_ok").Add(() => 
			{
				tools[currentToolIndex].Deactivate();
				tools[currentToolIndex].Hide();
			}).MoveByYWithWait(this, -rect.sizeDelta.y, 1, EaseType.easeInOutSine).Add(()=>
			{
				currentToolIndex++;
			}).Run();
		}

		#endregion

		#endregion

		#region Private functions
		#endregion
	}
}
