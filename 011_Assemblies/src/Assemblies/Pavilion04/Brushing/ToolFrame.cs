/*
 * A frame that creates the two tools and works through them in order. PumpTool pulses the current
 * tool, and HideTool hides it and moves on to the next, so the calls are expected to alternate for
 * each tool in turn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion04.Brushing
{
	public class ToolFrame : Image, IAssemblySprite
	{
		private int currentIndex = 0;
		private Tool[] tools;

		public ToolFrame()
		{
		}

		#region === Prepare & Perform ===

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(delegate()
			{
				// The array size follows Tool.TOTAL_AMOUNT, which is also the number of entries in
				// Tool's position list.
				tools = new Tool[Tool.TOTAL_AMOUNT];

				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			for (int loopIndex = 0; loopIndex < Tool.TOTAL_AMOUNT; loopIndex++)
			{
				Tool tool = this.Instantiate<Tool>();
				tool.index = loopIndex;

				tools[loopIndex] = tool;
			}
		}

		#endregion

		public void PumpTool()
		{
			tools[currentIndex].Pump();
		}

		public void HideTool()
		{
			tools[currentIndex].Hide();

			// After this increment, the next PumpTool call targets the following tool.
			currentIndex++;
		}
	}
}
