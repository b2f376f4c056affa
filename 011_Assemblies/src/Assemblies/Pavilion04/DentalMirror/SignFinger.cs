/*
 * A finger hint that shows where to drag. Show restarts a named sequence that sets alpha to 0.8
 * and eases the image between two points over 2 seconds. Hide stops that sequence and makes the
 * image transparent.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion04.DentalMirror
{
	public class SignFinger : Image, IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(delegate () {
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		public void Show(Vector3 from, Vector3 to)
		{
			sequence.InitOrLoad("ShowFingerSign").Add (delegate () {
				alpha = 0.8f;
			})
			.MoveWithWait(this, from, to, 2f, EaseType.easeOutQuad)
			.Run ();
		}

		public void Hide()
		{
			// Before the first Show no such sequence exists, so Hide leaves alpha unchanged.
			if (sequence.Exists ("ShowFingerSign")) {
				sequence.Load("ShowFingerSign").StopImmediately();
				alpha = 0f;
			}
		}
	}
}
