/*
 * Transition particle with no behaviour of its own: Prepare and Perform run the Particle base
 * steps and register only a prepare delegate that always returns true.
 */
using ZennoVik.Utilities;
using System.Collections;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using System.Collections.Generic;

namespace Assemblies.Common.Transition
{
    public class ParticleShootingStar : Particle
    {
        static OnPrepareDelegate onPrepareDelegate = delegate
        {
            return true;
        };

        public ParticleShootingStar() { }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(onPrepareDelegate);
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }
    }
}
