/*
 * Narrows the bar from the width it had after Perform down to zero, linearly over 99 seconds, once
 * ProgessStart runs. Stop holds the bar at its current width.
 */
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
	/// The timer's bar: it empties over the 99 s the counter can show.
	/// </summary>
	public class TimerBar : Image, IAssemblySprite
	{
		private float defaultSizeX;

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			// ProgessStart needs this value first; otherwise the width is scaled from 0.
			defaultSizeX = size.x;
		}

		public void ProgessStart()
		{
			sequence.InitOrLoad("Progress").TweenWithWait(this, 99, (value) =>
			{
				// Height is kept. With value at 0.5, the width is half of defaultSizeX.
				size = new Vector2(defaultSizeX * (1f - value), size.y);
			}, false, EaseType.linear).Run();
		}

		public void Stop()
		{
			// The Exists check skips a sequence that was never started.
			if (sequence.Exists("Progress")) sequence.Load("Progress").StopImmediately();
		}
	}
}
