/*
 * Holds the parts of the pouring bowl. After the base perform step, it creates the back, front and
 * dough images in that order and keeps a reference to the dough for other code to use. Pour runs a
 * one-step sequence named Pour that rotates the bowl to 20 on Z over half a second with a linear
 * ease.
 */
using System.Collections;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion01.Prepare
{
    public class PourBowl : ZennoVik.Assemblies.Core.Rect
    {
        public PourBowlDough pourBowlDough;
        
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
            Instantiate<PourBowlBack>();
            Instantiate<PourBowlFront>();
            // Only the dough is stored, so later image changes such as RotateDough can reach it
            // through this field.
            pourBowlDough = Instantiate<PourBowlDough>();
        }

        public void Pour()
        {
            sequence.Init("Pour")
                .Add(() =>
                {
                    RotateToZ(20f, 0.5f, EaseType.linear, LoopType.none);
                })
                .Run();
        }
    }
}
