/*
 * Builds a transition mask out of a central image and four edge panels. Each side is assigned
 * right after the panel is created, because AnimMaskSide's prepare check rejects an unassigned
 * side. The whole group is destroyed after a fixed delay.
 */
using System.Collections;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

////////////////////////////////////////////////////////////////////////////////////////
///
namespace Assemblies.Pavilion05.Operation
{
    public class AnimMask : Rect
    {
        //////////
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            this.Instantiate<AnimMaskMain>();

            var sideLeft = this.Instantiate<AnimMaskSide>();
            sideLeft.side = AnimMaskSide.Side.Left;

            var sideRight = this.Instantiate<AnimMaskSide>();
            sideRight.side = AnimMaskSide.Side.Right;

            var sideTop = this.Instantiate<AnimMaskSide>();
            sideTop.side = AnimMaskSide.Side.Top;

            var sideBottom = this.Instantiate<AnimMaskSide>();
            sideBottom.side = AnimMaskSide.Side.Bottom;

            // 3.5 s covers the children's 1 s wait, 0.5 s tween and 1 s wait, 2.5 s in all, with
            // one second to spare.
            Destroy (this.gameObject, 3.5f);
        }
    }
}
