/*
 * Notice panel that bounces down to y 200 and spawns its SmileUpdateNoticeText; Hide sends it 3000
 * units up.
 */
using System.Collections;
using UnityEngine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.UI.CommonLinks;
using ZennoVik.Tweens;
using ZennoVik.Libraries;
namespace Assemblies.Pavilion06.SellResult
{
	public class SmileUpdateNotice : Image, IAssemblySprite {
	    public override void Prepare() {
	        base.Prepare();
	        onPrepareDelegateList.Add(delegate{
	            return true;
	        });
	    }
	
	    public override IEnumerator Perform() {
	        yield return StartCoroutine(base.Perform());

            // MoveToY does not wait, so the text is created while the panel is still falling.
            MoveToY(200, 1, EaseType.easeOutBounce);

            Instantiate<SmileUpdateNoticeText>();
	    }

        public void Hide() {
            MoveByY(3000, 1, EaseType.easeInBack);
        }
	}
}
