/*
 * Caption shown and hidden by outside calls to Show and Hide rather than by Perform.
 */
using System.Collections;
using UnityEngine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Tweens;
namespace Assemblies.Pavilion06.SellResult
{
	public class SmileCountStartText2 : Image, IAssemblySprite {
	    public override void Prepare() {
	        base.Prepare();
	        onPrepareDelegateList.Add(delegate{
	            return true;
	        });
	    }
	
        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
	    }
        public void Show() {
            FadeIn(1, EaseType.linear);
        }

        public void Hide() {
            FadeOut(1, EaseType.linear);
            // Destroy is delayed 1.05 s so the 1 s fade-out can finish before the object is
            // removed.
            Destroy(gameObject, 1.05f);
        }
	}
}
