/*
 * Check mark placed over a cleared mission slot. animationState must be set to None or Do before
 * Prepare runs, because Unknown makes the prepare delegate fail.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion05.Map
{
    public class DialogContentItemCheck : Image, IAssemblySprite
    {
        public enum AnimationState
        {
            Unknown,
            None,
            Do
        }



        public AnimationState animationState;

        public DialogContentItemCheck()
        {
           
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                if (animationState == AnimationState.Unknown) {
                    return false;
                }

                // With Do, the mark starts invisible at twenty times its size, so that Perform can
                // fade it in and shrink it to normal.
                if (animationState == AnimationState.Do)
                {
                    alpha = 0;
                    scale = Vector3.one * 20;
                }

                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            if (animationState == AnimationState.Do)
            {
                // After a 0.5 s pause, the mark fades to full alpha and scales back to size one
                // over 0.5 s, then asks the Container for a star burst.
                sequence.InitOrLoad("Do").Wait(0.5f).AlphaTo(this, 1f, 0.5f, EaseType.linear, LoopType.none).ScaleToWithWait(this, Vector3.one, 0.5f, EaseType.linear, LoopType.none).Add(()=>
                {
                    Container.instance.ShowParticleStarBurst();
                }).Run();
            }
        }
    }
}
