/*
 * One edge piece of the mask transition. Its side decides its anchor and the point it moves to,
 * and Perform slides it there after the same one-second delay the central piece uses.
 */
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion05.Recycle
{
    public class AnimMaskSide : Image, IAssemblyRawImage
    {
        public enum Side
        {
            Left,
            Right,
            Top,
            Bottom,
            Unknown,
        }
        /// <summary>
        /// Must be set after Instantiate and before the prepare step runs. Left at Unknown,
        /// OnPrepareAnimMaskSide returns false.
        /// </summary>
        public Side side = Side.Unknown;
        /// <summary>
        /// This is the target of the move, not the start: 2272 units outward along the axis of the
        /// piece's own side.
        /// </summary>
        private UnityEngine.Vector2 defaultPosition;

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(OnPrepareAnimMaskSide);
        }
        private bool OnPrepareAnimMaskSide()
        {
            if (side == Side.Unknown)
                return false;

            // Each anchor is on the piece's own edge, so the offset is measured from that edge.
            // For example, Left anchors at MiddleLeft and moves to x = -2272.
            switch (side)
            {
                case Side.Left:
                    anchor = Anchor.MiddleLeft;
                    defaultPosition = new UnityEngine.Vector2(-2272f, 0f);
                    break;
                case Side.Right:
                    anchor = Anchor.MiddleRight;
                    defaultPosition = new UnityEngine.Vector2(2272f, 0f);
                    break;
                case Side.Top:
                    anchor = Anchor.TopCenter;
                    defaultPosition = new UnityEngine.Vector2(0f, 2272f);
                    break;
                case Side.Bottom:
                    anchor = Anchor.BottomCenter;
                    defaultPosition = new UnityEngine.Vector2(0f, -2272f);
                    break;
            }

            return true;
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            sequence.InitOrLoad("Init", false, -1)
                .Wait(1f)
                .MoveTo(this, defaultPosition, 0.5f, ZennoVik.Tweens.EaseType.linear, ZennoVik.Tweens.LoopType.none)
                .Wait(1f)
                .Run();
        }
    }
}
