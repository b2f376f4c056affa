/*
 * Spins the image without end: each 4 s linear tween turns it a full -360° about Z, and the loop
 * type repeats it. The prepare check it adds has no conditions.
 */
using System.Collections;
using System.Collections.Generic;
using UniRx;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Networking;

using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using ZennoVik.Utilities.Debugs;
using ZennoVik.Behaviours;
using ZennoVik;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion06.Prepare {
	public class ApronFin : Image, IAssemblyRawImage {
		public override void Prepare () {
			base.Prepare();
			onPrepareDelegateList.Add(()=> {
				return true;
			});
		}

		public override IEnumerator Perform () {
			yield return StartCoroutine(base.Perform());

			RotateToZ(-360f, 4, EaseType.linear, LoopType.loop);
		}
	}
}
