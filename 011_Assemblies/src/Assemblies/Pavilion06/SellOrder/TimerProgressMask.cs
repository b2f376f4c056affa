/*
 * Shrinks the timer's visible height over a fixed time, then ends the game through the SellOrder
 * container.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using UnityEngine;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using Image = ZennoVik.Assemblies.Core.Image;


namespace Assemblies.Pavilion06.SellOrder
{
	public class TimerProgressMask : Image, IAssemblySprite
	{
		Vector2 defaultSize;



		public TimerProgressMask ()
		{}



		// 読み込み
		public override void Prepare ()
		{
			base.Prepare ();

			onPrepareDelegateList.Add ( () =>
				{
					// Captures the prepared size once, so each tween step scales from the full
					// height and not from the already shrunk one.
					defaultSize = size;

					return true;
				});
		}



		// 初期化と演出
		public override IEnumerator Perform ()
		{
			yield return base.Perform ();

			Instantiate<TimerProgressFront> ();
		}



		public void ProgressStart ()
		{
			// Over 70 s the height drops linearly from full to zero while the width stays
			// unchanged; for example, value 0.25 leaves 75% of defaultSize.y. GameEnd runs once
			// the tween has completed.
			sequence
				.InitOrLoad ("ProgressStart")
				.TweenWithWait (this, 70f, (float value) => size = new Vector2 (size.x, defaultSize.y * (1f - value)), false, EaseType.linear)
				.Add (() => Container.instance.GameEnd ())
				.Run ();
		}
	}
}
