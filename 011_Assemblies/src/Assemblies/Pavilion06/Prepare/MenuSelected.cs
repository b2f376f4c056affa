/*
 * Halo shown behind a menu button. In Perform it scales to full size over 0.25 s with an overshoot
 * ease, then runs a "Pump" sequence that waits 2 s and bumps to 1.2 and back over 0.2 s. Hide
 * stops that sequence, shrinks the halo to zero and destroys it.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion06.Prepare
{
    public class MenuSelected : Image, IAssemblySprite
    {
        public override void Prepare() 
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform() 
        {
            yield return StartCoroutine(base.Perform());

            this.ScaleTo(Vector3.one, 0.25f, EaseType.easeOutBack);
            sequence.InitOrLoad("Pump", true).Wait(2).ScaleToWithWait(this, Vector3.one * 1.2f, 0.1f).ScaleToWithWait(this, Vector3.one, 0.1f).Run();
        }

        public void Hide()
        {
            sequence.Load("Pump", false).StopImmediately();
            // The 0.5 s destroy delay is longer than the 0.25 s shrink below, so the shrink
            // finishes before the object goes.
            Destroy(gameObject, 0.5f);
            
            this.ScaleTo(Vector3.zero, 0.25f, EaseType.linear);
        }
   }
}
