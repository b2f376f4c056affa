/*
 * A passing background car with a random image that drives 3000 units right over 10 s. Unless
 * stopped, it then removes itself from its BackgroundMoving parent and is destroyed. Stop keeps it
 * alive and, if it is near the centre, replaces the drive with a quicker 2 s ease-out exit.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Tweens;
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assemblies.Pavilion05.Title
{
	public class ImgCar : Image, IAssemblySprite
	{

		public ImgCar()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => {
				// Reports not ready until BackgroundMoving has assigned parent, which the
				// end-of-move cleanup needs.
				if (parent == null)
				{
					return false;
				}
				// The integer Random.Range excludes its upper bound, so this yields "read_car01_1"
				// through "read_car06_1".
				imageName = ZennoVik.StringExtension.Sprintf("read_car{0:D2}_1", Random.Range(1, 7));
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			// Replacing "_1" with "_" turns the chosen name, for example "read_car03_1", into the
			// animation prefix "read_car03_".
			SpriteAnimation.AddComponentTo(this, imageName.Replace("_1", "_"), 2, true, true);
			sequence.InitOrLoad("Move", false, -1).MoveByXWithWait(this, 3000f, 10f, EaseType.linear, LoopType.none).Add(() => {
				if (!notDestroyFlag)
				{
					parent.RemoveAtList(this);
					UnityEngine.Object.Destroy(gameObject);
				}
			}).Run();
		}

		public void Stop(bool doTurn)
		{
			notDestroyFlag = true;
			// Only cars between x -1500 and 1500 get the 2 s exit; others keep their linear drive
			// but are no longer destroyed when it ends.
			if (position.x > -1500f && position.x < 1500f)
			{
				gameObject.RemoveComponent<PositionX>();
				gameObject.RemoveComponent<iTween>();
				MoveByX(3000f, 2f, EaseType.easeOutSine, LoopType.none);
			}
		}

		public BackgroundMoving parent;

		private bool notDestroyFlag;
	}
}
