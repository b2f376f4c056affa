/*
 * A transition mask: Perform creates the central mask image and four side pieces, one per screen
 * edge, then schedules this object's GameObject for destruction.
 */
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion05.Recycle
{
    public class AnimMask : Rect
    {
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(OnPrepareAnimMask);
        }
        private bool OnPrepareAnimMask()
        {
            return true;
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            Instantiate<AnimMaskMain>();

            AnimMaskSide sideLeft = Instantiate<AnimMaskSide>();
            sideLeft.side = AnimMaskSide.Side.Left;

            AnimMaskSide sideRight = Instantiate<AnimMaskSide>();
            sideRight.side = AnimMaskSide.Side.Right;

            AnimMaskSide sideTop = Instantiate<AnimMaskSide>();
            sideTop.side = AnimMaskSide.Side.Top;

            AnimMaskSide sideBottom = Instantiate<AnimMaskSide>();
            sideBottom.side = AnimMaskSide.Side.Bottom;

            // The 3.5 second delay is longer than the pieces' own 1 s wait, 0.5 s tween and 1 s
            // wait (2.5 s in total), so their animation finishes before the object goes.
            UnityEngine.Object.Destroy(gameObject, 3.5f);
        }
    }
}
