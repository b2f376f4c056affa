/*
 * A roadside house, tree or building sprite that scrolls 3000 units right over 15 s (200 units per
 * second). Unless stopped, it then removes itself from its BackgroundMoving parent and is
 * destroyed.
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
	public class ImgMoving1 : Image, IAssemblySprite
	{

		public ImgMoving1()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => {
				if (parent == null)
				{
					// Waits for BackgroundMoving to assign parent, which the cleanup after the
					// move uses.
					return false;
				}
				// Random.Range(0, 7) returns 0 to 6, so each of the seven cases is reachable and
				// imageName is always set.
				switch (Random.Range(0, 7))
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

				case 3:
					imageName = "title_building01";
					break;

				case 4:
					imageName = "title_building02";
					break;

				case 5:
					imageName = "title_building03";
					break;

				case 6:
					imageName = "title_building04";
					break;
				}
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			sequence.InitOrLoad("Move", false, -1).MoveByXWithWait(this, 3000f, 15f, EaseType.linear, LoopType.none).Add(() => {
				// notDestroyFlag, set by Stop, keeps a stopped sprite on screen when its sequence
				// still reaches this step.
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
			// Removing the PositionX and iTween components freezes the sprite where it is.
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
