/*
 * Panel holding the tool frame. It starts lowered by its own height, slides up when shown and then
 * pumps a tool. Hide slides it back down while hiding the current tool.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion04.PlaqueCheck
{
    public class ToolPanel : ZennoVik.Assemblies.Core.Rect
    {
        private Vector2 originalPosition;
        private ToolFrame frame;

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                AddCanvasGroup();
                // For example, a panel 300 high starts at y = -300.
                originalPosition = new Vector2(0, -rect.sizeDelta.y);
                position = originalPosition;
                return true;
            });

            onPrepareDelegateList.Add(() =>
            {
                if (uCanvasGroup == null)
                {
                    return false;
                }
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return base.Perform();

            frame = Instantiate<ToolFrame>();
        }

        public void Show()
        {
            // The pump starts only after the 1 second slide to y = 0 ends.
            sequence.Init("ShowToolPanel")
                    .MoveToYWithWait(this, 0.0f, 1.0f, EaseType.easeInOutSine, LoopType.none)
                    .Add(() =>
                        {
                            frame.PumpNextTool();
                        })
                    .Run();
        }

        public void Hide()
        {
            // The slide back is started but not awaited, so the tool fades out while the panel
            // moves.
            sequence.Init("HideToolPanel")
                .Add(() =>
                    {
                        MoveToY(originalPosition.y, 1.0f, EaseType.easeInOutSine, LoopType.none);
                        frame.HideCurrentTool();
                    })
                .Run();
        }
    }
}
