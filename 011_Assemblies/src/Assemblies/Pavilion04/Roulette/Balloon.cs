/*
 * Speech balloon that fades as a whole through a canvas group and forwards roulette actions to its
 * frame, which is created in Perform. StopRoulette picks an order option, while ShowOrder freezes
 * on the option already chosen and then fades in.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using Models.Pavilion04;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion04.Roulette
{
	public class Balloon : ZennoVik.Assemblies.Core.Rect
	{
		private BalloonFrame frame;

		public Balloon() : base()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate ()
			{
				AddCanvasGroup();
				if (GameData.instance.currentProcess == GameData.Process.Payment)
				{
					// The Payment layout uses a fixed position of (250, -50) instead of the
					// prepared one.
					position = new Vector2(250.0f, -50.0f);
				}
				return true;
			});
			onPrepareDelegateList.Add(delegate ()
			{
				// Preparation does not finish until AddCanvasGroup has produced the group.
				if (uCanvasGroup == null)
				{
					return false;
				}
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			frame = Instantiate<BalloonFrame>();
		}

		public void Show()
		{
			FadeIn(0.5f, EaseType.easeInOutSine);
		}

		public void StopRoulette()
		{
			frame.StopRoulette();
		}

		public void ShowOrder()
		{
			frame.Stop();
			Show();
		}

		public void CheckOrder()
		{
			frame.ShowCheckCircle();
		}

		public void Hide()
		{
			FadeOut(0.5f, EaseType.easeInOutSine);
		}
	}
}
