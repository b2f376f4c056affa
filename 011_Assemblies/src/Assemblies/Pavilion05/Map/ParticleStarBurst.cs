/*
 * Runs the base particle behaviour, then plays the shared particle sound effect and schedules its
 * own game object for destruction. Prepare adds no checks of its own.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;

////////////////////////////////////////////////////////////////////////////////////////
///
/// StarsBurstから始まるパーティクルは全部SEを鳴らすためにこれを噛ませます
///
namespace Assemblies.Pavilion05.Map
{
    public class ParticleStarBurst : Particle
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

            ResourceLoader.instance.PlaySE("Pavilion05/Common/SE_particle");
            // The object is removed 5 s after the sound starts, so a particle effect lasting
            // longer than that is cut off.
            Destroy(this.gameObject, 5f);
        }
    }
}
