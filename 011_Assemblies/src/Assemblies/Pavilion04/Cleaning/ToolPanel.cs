/*
 * Slides a tool panel between a hidden spot one panel height below the origin and y = 0. Each Show
 * pulses the frame's current tool after the slide ends. Each Hide slides back and hides that tool,
 * so every Show and Hide pair advances ToolFrame by one tool.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;
using Rect = ZennoVik.Assemblies.Core.Rect;

namespace Assemblies.Pavilion04.Cleaning
{
    public class ToolPanel : Rect
    {
        private Vector2 originalPosition;
        private ToolFrame frame;

        public override void Prepare()
        {
            base.Prepare();

            this.onPrepareDelegateList.Add(delegate ()
            {
                this.AddCanvasGroup();
                // The start y is minus the panel's own height, taken from its size at Prepare. A
                // 600-tall panel starts at (0, -600).
                this.originalPosition = new Vector2(0.0f, -this.rect.sizeDelta.y);
                this.position = this.originalPosition;
                return true;
            });
            this.onPrepareDelegateList.Add(delegate ()
            {
                if (this.uCanvasGroup == null)
                {
                    return false;
                }
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return this.StartCoroutine(base.Perform());

            this.frame = this.Instantiate<ToolFrame>();
        }

        public void Show()
        {
            // PumpTool is queued after the waited slide, so the pulse starts only once the panel
            // is in place.
            this.sequence.Init("ShowToolPanel", false).MoveToYWithWait(this, 0.0f, 1.0f, EaseType.easeInOutSine).Add(delegate ()
            {
                this.frame.PumpTool();
            }).Run();
        }
        public void Hide()
        {
            this.sequence.Init("HideToolPanel", false).Add(delegate ()
            {
                // MoveToY is not waited, so the slide-out and the tool's fade run at the same
                // time.
                this.MoveToY(this.originalPosition.y, 1.0f, EaseType.easeInOutSine);
                this.frame.HideTool();
            }).Run();
        }
    }
}
