/*
 * A drifting cloud at a random height that pulses in scale and slides to x 1500 at a random speed.
 * Unless stopped, it then removes itself from its BackgroundMoving parent and is destroyed.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assemblies.Pavilion05.Title
{
	public class ImgCloud : Image, IAssemblySprite
	{

		public ImgCloud()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => {
				if (parent == null)
				{
					return false;
				}
				// Height is picked between -400 and -50.
				position = new Vector2(position.x, Random.Range(-400f, -50f));
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			// Ping-pong looping makes the 2 s scale to 1.125 swell and shrink for as long as the
			// cloud exists.
			ScaleTo(Vector2.one * 1.125f, 2f, EaseType.easeInOutBounce, LoopType.pingPong);
			// MoveToX targets an absolute x of 1500, so the speed depends on the start x and on
			// the random 15 to 50 s duration.
			sequence.InitOrLoad("Move", false, -1).MoveToXWithWait(this, 1500f, Random.Range(15f, 50f), EaseType.linear, LoopType.none).Add(() => {
				if (!notDestroyFlag)
				{
					parent.RemoveAtList(this);
					UnityEngine.Object.Destroy(gameObject);
				}
			}).Run();
		}

		public void Stop()
		{
			notDestroyFlag = true;
			// Removing the PositionX and iTween components halts the slide but leaves the scale
			// pulse running.
			if (gameObject != null)
			{
				gameObject.RemoveComponent<PositionX>();
				gameObject.RemoveComponent<iTween>();
			}
		}

		public BackgroundMoving parent;

		private bool notDestroyFlag;
	}
}
