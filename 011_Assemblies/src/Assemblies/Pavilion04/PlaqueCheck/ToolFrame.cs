/*
 * Builds the three tools on the panel and forwards pump and hide calls to one of them.
 */
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Utilities.Sequence;

namespace Assemblies.Pavilion04.PlaqueCheck
{
    public class ToolFrame : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        /// <summary>
        /// Not assigned in this class, so it keeps its default 0 and both methods act on tools[0].
        /// </summary>
        private int currentToolIndex;
        private Tool[] tools;

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // The array is sized here. Perform creates each Tool and sets its index, which
                // Tool's prepare waits for.
                tools = new Tool[Tool.TOTAL_AMOUNT];
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return base.Perform();

            for (var i = 0; i < tools.Length; i++)
            {
                var t = Instantiate<Tool>();
                t.index = i;
                tools[i] = t;
            }
        }

        public void PumpNextTool()
        {
            tools[currentToolIndex].Pump();
        }

        public void HideCurrentTool()
        {
            tools[currentToolIndex].Hide();
        }
    }
}
