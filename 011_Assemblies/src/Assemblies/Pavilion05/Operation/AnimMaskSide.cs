/*
 * One of the four edge panels of the transition mask. Prepare anchors the panel to its edge and
 * picks a target 2272 units outward on that edge's axis. Perform waits 1 s and then moves it there
 * linearly over 0.5 s, in step with the centre image's scale-up. The creator must set the side
 * before prepare runs.
 */
using System.Collections;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using UnityEngine;

////////////////////////////////////////////////////////////////////////////////////////
///
namespace Assemblies.Pavilion05.Operation
{
    public class AnimMaskSide : Image, IAssemblyRawImage
    {
        public enum Side
        {
            Left,
            Right,
            Top,
            Bottom,
            /// <summary>
            /// Default meaning unset; the prepare check reports failure while side still has this
            /// value.
            /// </summary>
            Unknown,
        }

        public Side side = Side.Unknown;
        /// <summary>
        /// Target, not start: Perform's MoveTo goes from the laid-out position to this point.
        /// </summary>
        private Vector2 defaultPosition;

        //////////
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                if (this.side == Side.Unknown)
                {
                    return false;
                }

                // Every side other than Unknown has a case, and Unknown has already returned, so
                // anchor and target are always set past this point.
                switch(this.side)
                {
                    case Side.Left:
                        this.anchor = ZennoVik.Assemblies.Core.Rect.Anchor.MiddleLeft;
                        // Left moves to x = -2272 and Right mirrors it at +2272, while Top and
                        // Bottom use the same distance on y.
                        this.defaultPosition = new Vector2(-2272f, 0f);
                        break;
                    case Side.Right:
                        this.anchor = ZennoVik.Assemblies.Core.Rect.Anchor.MiddleRight;
                        this.defaultPosition = new Vector2(2272f, 0f);
                        break;
                    case Side.Top:
                        this.anchor = ZennoVik.Assemblies.Core.Rect.Anchor.TopCenter;
                        this.defaultPosition = new Vector2(0f, 2272f);
                        break;
                    case Side.Bottom:
                        this.anchor = ZennoVik.Assemblies.Core.Rect.Anchor.BottomCenter;
                        this.defaultPosition = new Vector2(0f, -2272f);
                        break;
                }

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // The 1 s wait, 0.5 s move and 1 s wait end at 2.5 s, before AnimMask destroys the
            // group at 3.5 s.
            this.sequence.InitOrLoad("Init")
                .Wait(1.00f)
                .MoveTo(this, this.defaultPosition, 0.5f, EaseType.linear)
                .Wait(1.00f)
                .Run();
        }
    }
}
