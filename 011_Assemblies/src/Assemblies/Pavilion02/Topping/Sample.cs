using UnityEngine;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using ZennoVik.Behaviours;
using static ZennoVik.Assemblies.Base;

namespace Assemblies.Pavilion02.Topping
{
	/// <summary>
	/// The sample dish card, which fades in and out through its canvas group.
	/// </summary>
	public class Sample : ZennoVik.Assemblies.Core.Rect
	{
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				// The canvas group is needed for the fades; the second check waits until it
				// exists.
				AddCanvasGroup(activateOnPrepare:false);
				
				return true;
			});
			onPrepareDelegateList.Add(() =>
			{
				if (uCanvasGroup == null) { return false; }

				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			Instantiate<SampleBackground>();
			Instantiate<SampleHamburg>();
		}

		public void Show()
		{
			FadeIn(0.5f, EaseType.easeInOutSine, LoopType.none);
		}

		public void Hide()
		{
			FadeOut(0.5f, EaseType.easeInOutSine, LoopType.none);
		}
	}
}
