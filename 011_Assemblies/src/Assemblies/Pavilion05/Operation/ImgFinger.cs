using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion05.Operation
{
	/// <summary>
	/// The finger that points at the machine until it is tapped.
	/// </summary>
	public class ImgFinger : Image, IAssemblySprite
	{
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			sequence.InitOrLoad("Tap", true).Add(() => { MoveByY(-30f, 0.4f, EaseType.easeOutSine); })
				.Wait(0.45f).Add(() => { MoveByY(30f, 0.4f, EaseType.easeInSine); }).Wait(0.45f).Run();
		}
	}
}
