using System.Collections.Generic;
using UnityEngine;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

using Models.Pavilion02;

namespace Assemblies.Pavilion02.Payment
{
    /// <summary>
    /// The customer image is chosen by the customer model's type name.
    /// </summary>
    public class Customer : Image, IAssemblySprite
    {
        public override void Prepare ()
        {
            base.Prepare ();

            onPrepareDelegateList.Add(() =>
                {
                    // The model is read while preparing, so it must be set before this screen is
                    // prepared.
                    imageName = "{0}".Sprintf(global::Models.Pavilion02.Customer.instance.typeLowerString);
                    return true;
                });
        }

        public override System.Collections.IEnumerator Perform ()
        {
            yield return StartCoroutine(base.Perform ());
        }
    }
}
