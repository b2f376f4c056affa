/*
 * Whisk sprite. After the base perform step, it gets a Penetratable component with all flags and a
 * SpriteAnimation component for images prefixed whisk_ with a count of 4. Show and Hide switch
 * between full and zero opacity, and MotionCircle starts a looping circular move.
 */
using System.Collections;
using UnityEngine;
using ZennoVik.Behaviours;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion01.Prepare
{
    public class Whisk : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {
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
            Penetratable.AddComponentTo(this, Penetratable.PenetrateFlags.ALL);
            SpriteAnimation.AddComponentTo(this, "whisk_", 4);
        }

        public void Show()
        {
            // Show and Hide change only alpha; position and any running motion stay as they are.
            alpha = 1f;
        }

        public void Hide()
        {
            alpha = 0f;
        }

        public void MotionCircle()
        {
            // Uses LoopType.loop, and no member of this class ends the motion; Hide only makes the
            // whisk invisible.
            CircleMove(100f, 30f, 2f, true, LoopType.loop);
        }
    }
}
