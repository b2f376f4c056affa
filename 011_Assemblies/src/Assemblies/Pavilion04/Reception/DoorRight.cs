/*
 * Right door leaf: it keeps its prepared position, slides by the given X offset on Open and
 * returns to the stored X on Close, each over 0.5 seconds.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion04.Reception
{
	public class DoorRight : Image, IAssemblySprite
	{
		private Vector2 originalPosition;

		public DoorRight() : base()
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
			// Because the target is absolute, repeated Opens do not stop Close from landing on the
			// start.
			MoveToX(originalPosition.x, 0.5f, EaseType.easeInOutSine);
		}
	}
}
