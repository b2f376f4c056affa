/*
 * A particle assembly with no behaviour beyond its base class: the Prepare check always passes and
 * Perform only runs the base coroutine. ItemParent spawns it together with ItemGetBackground and
 * destroys both in HideBackground.
 */
namespace Assemblies.Pavilion06.Reward
{
    using ZennoVik.Assemblies.Core;
    using System.Collections;

    public class ParticleItemGet : Particle
    {
        // AssemblyParticle

        // AssemblyRenderer

        // UnityUI

        // Common


        public ParticleItemGet() : base()
        { }


        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() => {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }
    }
}
