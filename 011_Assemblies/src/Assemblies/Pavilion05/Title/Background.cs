/*
 * Title background that, once displayed, tweens linearly to x 1000 over 10 and then snaps back to
 * x -1000. Stop halts that sequence and removes the tween components.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion05.Title
{
	public class Background : Image, IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() => 
			{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			sequence.InitOrLoad("Move", true).MoveToXWithWait(this, 1000, 10, EaseType.linear, LoopType.none)
				.Add(() =>
				{
					position = new Vector2(-1000f, 0);
				})
				.Run();
		}

		public void Stop()
		{
			sequence.Load("Move", false).StopImmediately();

			// Removing PositionX and iTween as well halts any tween already running on the object.
			gameObject.RemoveComponent<PositionX>();
			gameObject.RemoveComponent<iTween>();
		}
	}
}
