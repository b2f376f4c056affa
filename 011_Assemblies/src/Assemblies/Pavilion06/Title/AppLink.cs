/*
 * Title-screen app link banner that pulses its scale after setup.
 */
using System.Collections;
using UnityEngine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.UI.CommonLinks;
using ZennoVik.Libraries;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion06.Title
{
	public class AppLink : ZennoVik.UI.CommonLinks.AppLink {
	    public override void Prepare() {
            // type and mode are set before base.Prepare, so the base setup already sees them.
            type = Type.EvdeviaTitle;
            mode = Mode.Banner;
            base.Prepare();
	        onPrepareDelegateList.Add(delegate{
	            return true;
	        });
	    }
	
	    public override IEnumerator Perform() {
	        yield return StartCoroutine(base.Perform());

            // The Pump sequence waits 1 s, grows to 2.4 over 0.3 s, settles back to 2.0 over 0.3
            // s, then waits 1 s.
            sequence.InitOrLoad("Pump", true)
                .Wait(1)
                .ScaleToWithWait(this, Vector3.one * 2.4f, 0.3f)
                .ScaleToWithWait(this, Vector3.one* 2.0f, 0.3f)
                .Wait(1.0f)
                .Run();

	    }
	}
}
