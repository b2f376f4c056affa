/*
 * A raw image backdrop that scrolls vertically. Container asks GetMoveY for the scroll distance
 * and passes it, or its negative, to Move.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Tweens;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Utilities.Sequence;

namespace Assemblies.Pavilion04.Brushing
{
	public class Background : Image, IAssemblyRawImage
	{
		public Background()
		{
		}

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(delegate()
			{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		/// <summary>
		/// The scroll distance is the image height minus the screen height minus 150. For example,
		/// 2000 - 1080 - 150 = 770.
		/// </summary>
		public float GetMoveY()
		{
			return rect.sizeDelta.y - Root.instance.screenDimension.y - 150f;
		}

		/// <summary>
		/// Moves relative to the current position over 2 s, so a move by d followed by a move by -d
		/// returns to the start.
		/// </summary>
		public void Move(float moveY)
		{
			MoveByY(moveY, 2f, EaseType.easeInOutSine, LoopType.none);
		}
	}
}
