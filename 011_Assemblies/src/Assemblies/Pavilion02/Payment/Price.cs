using System.Collections.Generic;
using UnityEngine;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

using Models.Pavilion02;

namespace Assemblies.Pavilion02.Payment
{
    /// <summary>
    /// Price label, hidden until Show runs its scale and fade.
    /// </summary>
    public class Price : Text
    {
        public override void Prepare ()
        {
            base.Prepare ();

            onPrepareDelegateList.Add(() =>
                {
                    // The price is read from the hamburger model while preparing, so it has to be
                    // final before the payment screen loads.
                    text = "¥{0}".Sprintf(global::Models.Pavilion02.Hamburg.instance.price.ToString());
                    return true;
                });
        }

        public override System.Collections.IEnumerator Perform ()
        {
            yield return StartCoroutine(base.Perform ());
        }

        public void Show()
        {
            // Scale and fade take 0.5 seconds each and run one after the other, and the sound
            // plays after the fade.
            sequence.InitOrLoad("ShowPrice")
                .ScaleTo(this, new Vector3(1f, 1f, 1f), 0.5f, EaseType.easeInQuint)
                .FadeInWithWait(this, 0.5f, EaseType.easeInQuint)
                .PlaySE("Pavilion02/Payment/SE_71_pos")
                .Run();
        }
    }
}
