/*
 * Confetti particle that adds nothing to its base: its prepare step always reports true, and
 * Perform only waits for the base Perform coroutine.
 */
using System.Collections;
using UnityEngine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Libraries;
using Pavilion06;
using ZennoVik.UI.ChildLock;
using ZennoVik.Utilities;

namespace Assemblies.Pavilion06.SellResult
{
	public class ParticleConfetti : Particle {
	    public override void Prepare() {
	        base.Prepare();
	        onPrepareDelegateList.Add(delegate{
	            return true;
	        });
	    }
	
	    public override IEnumerator Perform() {
	        yield return StartCoroutine(base.Perform());
	    }
	}
}
