/*
 * Creates the three Tool icons in Perform with indices 0 to 2 and steps through them in order.
 * PumpTool activates the current tool, and HideTool hides it and moves on to the next one.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion04.Cleaning
{
    public class ToolFrame : Image, IAssemblySprite
    {
        private int currentIndex;
        private Tool[] tools;

        public override void Prepare()
        {
            base.Prepare();

            this.onPrepareDelegateList.Add(delegate ()
            {
                // The array is sized in Prepare, and Perform fills it.
                this.tools = new Tool[Tool.TOTAL_AMOUNT];
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return this.StartCoroutine(base.Perform());

            for (int i = 0; i < this.tools.Length; ++i)
            {
                var tool = this.Instantiate<Tool>();
                tool.index = i;
                this.tools[i] = tool;
            }
        }

        public void PumpTool()
        {
            this.tools[this.currentIndex].Pump();
        }
        public void HideTool()
        {
            this.tools[this.currentIndex].Hide();
            // After the third HideTool, currentIndex is 3, so at most three Pump and Hide rounds
            // are possible.
            ++this.currentIndex;
        }
    }
}
