/*
 * The main car sprite, animated from left-facing frames. MoveLeft hops 25 units up and back in 0.4
 * s and then drives to x -3000 over 1.5 s. MoveRight waits 1 s, switches to right-facing frames at
 * y -40, then makes the same hop and drives to x 3000.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Tweens;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion05.Title
{
	public class ImgCarMain : Image, IAssemblySprite
	{

		public ImgCarMain() { }

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => {
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			// spriteAnimation is kept so MoveRight can swap the frame prefix; MoveRight needs
			// Perform to have run first.
			spriteAnimation = SpriteAnimation.AddComponentTo(this, "pelveza_car_left", 2, true, true);
		}

		public void MoveLeft()
		{
			sequence.InitOrLoad("MoveLeft", false, -1).MoveByYWithWait(this, 25f, 0.2f, EaseType.easeOutSine, LoopType.none).MoveByYWithWait(this, -25f, 0.2f, EaseType.easeOutSine, LoopType.none).MoveToXWithWait(this, -3000f, 1.5f, EaseType.easeOutSine, LoopType.none).Run();
		}

		public void MoveRight()
		{
			sequence.InitOrLoad("MoveRight", false, -1).Wait(1f).Add(() => {
				imageName = "pelveza_car_right1";
				spriteAnimation.imageNamePrefix = "pelveza_car_right";
				// The right-facing image is placed at y -40 while keeping the current x.
				position = new Vector2(position.x, -40f);
			}).MoveByYWithWait(this, 25f, 0.2f, EaseType.easeOutSine, LoopType.none).MoveByYWithWait(this, -25f, 0.2f, EaseType.easeOutSine, LoopType.none).MoveToXWithWait(this, 3000f, 1.5f, EaseType.easeOutSine, LoopType.none).Run();
		}

		private SpriteAnimation spriteAnimation;
	}
}
