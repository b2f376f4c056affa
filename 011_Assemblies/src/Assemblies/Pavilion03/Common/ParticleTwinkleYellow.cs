/*
 * A yellow twinkle particle effect that stays idle after Perform until Play is called. Stop halts
 * it again.
 */
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using UnityEngine;

namespace Assemblies.Pavilion03.Common {

  public class ParticleTwinkleYellow : Particle {

    public ParticleTwinkleYellow() : base() {}

    public override void Prepare() {
      base.Prepare();

      onPrepareDelegateList.Add(() => {
        return true;
      });
    }

    public override IEnumerator Perform() {
      yield return StartCoroutine(base.Perform());
      // Stopped right after setup so emission waits for an explicit Play.
      uParticle.Stop();
    }

    public void Play() {
      uParticle.Play();
    }

    public void Stop() {
      uParticle.Stop();
    }
  }
}
