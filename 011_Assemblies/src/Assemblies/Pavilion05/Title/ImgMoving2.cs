/*
 * Scrolls like ImgMoving1 but picks only from the two houses and the tree, with no title
 * buildings. It moves 3000 units right over 15 s and is then removed and destroyed unless stopped.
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
	public class ImgMoving2 : Image, IAssemblySprite
	{

		public ImgMoving2()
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
				// Random.Range(0, 3) returns 0 to 2, matching the three cases.
				switch (Random.Range(0, 3))
				{
				case 0:
					imageName = "road_house01";
					break;

				case 1:
					imageName = "road_house02";
					break;

				case 2:
					imageName = "road_wood";
					break;
				}
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			sequence.InitOrLoad("Move", false, -1).MoveByXWithWait(this, 3000f, 15f, EaseType.linear, LoopType.none).Add(() => {
				// A stopped sprite stays in its parent's list and in the scene.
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
