/*
 * Finger hint that shows the stroke to make, using looping ping-pong tweens. Perform starts a
 * diagonal loop from (0, 200). Each cut method first removes the running tween components and then
 * starts its own loop from a new start point.
 */
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion01.ApplePie03
{
	using ZennoVik;
	using ZennoVik.Assemblies.Core;
	using ZennoVik.Tweens;

	public class ImgFinger : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();

			this.onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			MoveUpAndDown();
		}

		void MoveUpAndDown()
		{
			this.position = new Vector2(0f, 200f);
			this.MoveToX(-200.0f, 2.0f, EaseType.easeOutSine, LoopType.pingPong);
			this.MoveToY(-200.0f, 2.0f, EaseType.easeOutSine, LoopType.pingPong);
		}

		public void MoveUpAndDownCut()
		{
			// Both axes and their iTween components are removed, because the diagonal loop from
			// Perform runs tweens on both X and Y.
			this.gameObject.RemoveComponent<PositionX>();
			this.gameObject.RemoveComponent<iTween>();

			this.gameObject.RemoveComponent<PositionY>();
			this.gameObject.RemoveComponent<iTween>();

			this.position = new Vector2(0f, 400f);
			this.MoveToY(-400f, 2.0f, EaseType.linear, LoopType.pingPong);
		}

		public void MoveLeftAndRightCut()
		{
			// Only the Y tween is removed, since the previous up-and-down stroke moves on Y alone.
			this.gameObject.RemoveComponent<PositionY>();
			this.gameObject.RemoveComponent<iTween>();

			this.position = new Vector2(600f, -100f);
			this.MoveToX(-100f, 2.0f, EaseType.linear, LoopType.pingPong);
		}

		public void MoveUpRightAndDownLeftCut()
		{
			// The left-and-right stroke moved only on X, so the X tween is the one removed here.
			this.gameObject.RemoveComponent<PositionX>();
			this.gameObject.RemoveComponent<iTween>();

			this.position = new Vector2(400f, 400f);
			this.MoveToX(-200.0f, 2.0f, EaseType.easeOutSine, LoopType.pingPong);
			this.MoveToY(-200.0f, 2.0f, EaseType.easeOutSine, LoopType.pingPong);
		}
	}
}
