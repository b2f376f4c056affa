/*
 * Left door leaf: it records its prepared position, slides by a relative X offset on Open and
 * tweens back to that recorded X on Close, both over 0.5 seconds.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion04.Reception
{
	public class DoorLeft : Image, IAssemblySprite
	{
		private Vector2 originalPosition;

		public DoorLeft() : base()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate ()
			{
				originalPosition = position;
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		public void Open(float moveX)
		{
			MoveByX(moveX, 0.5f, EaseType.easeInOutSine);
		}

		public void Close()
		{
			// An absolute move, so Close restores the starting X even after several Opens.
			MoveToX(originalPosition.x, 0.5f, EaseType.easeInOutSine);
		}
	}
}
