/*
 * The movie panel of an Item, holding a frame and a play button. When it is created at the center
 * offset, it shows itself after 0.5 seconds. Item.Move calls Hide when the item leaves center and
 * Show when it arrives.
 */
using UnityEngine;
using ZennoVik.Assemblies;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using Image = ZennoVik.Assemblies.Core.Image;

namespace ZennoVik.UI.Menu
{
	public class ItemMovie : Image, IAssemblySprite
	{
		public override void Prepare ()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform());

			Instantiate<ItemMovieFrame>();
			Instantiate<ButtonMoviePlay>();

			if ((int)this.GetItem().relativePosition == 0)
			{
				// Offset 0 is Center, the only slot whose movie appears without a move.
				sequence.Init("InitialShow").Wait(0.5f).Add(() => Show()).Run();
			}
		}

		public void Show()
		{
			sequence.Init("Show").Add(() =>
			{
				FadeIn(0.125f, EaseType.linear);
				ScaleTo(1f, 1f, 0.125f, EaseType.easeOutBack);
			}).Run();
		}

		public void Hide()
		{
			// Stops any running Show first, so its fade-in and scale-up do not run alongside the
			// fade-out and shrink.
			if (sequence.Exists("Show"))
			{
				sequence.Load("Show").StopImmediately();
			}
			sequence.Init("Hide").Add(() =>
			{
				FadeOut(0.125f, EaseType.linear);
				ScaleTo(0f, 0f, 0.125f, EaseType.easeInBack);
			}).Run();
		}
	}
}
