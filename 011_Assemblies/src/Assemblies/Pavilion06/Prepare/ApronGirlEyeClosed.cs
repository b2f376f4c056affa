/*
 * Blink overlay for the girl figure: a repeating sequence waits 3.2 s, sets alpha to 1 for 0.2 s,
 * then sets it back to 0, so one blink comes about every 3.4 s. The prepare check it adds has no
 * conditions.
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
    public class ApronGirlEyeClosed : Image, IAssemblySprite {
		public override void Prepare () {
			base.Prepare();
			onPrepareDelegateList.Add(()=> {
				return true;
			});
		}

		public override IEnumerator Perform () {
			yield return StartCoroutine(base.Perform());

			sequence.InitOrLoad("EyeClose", true).Wait(3.2f).Add(()=> alpha = 1).Wait (0.2f).Add(()=> alpha = 0).Run();
		}
	}
}
