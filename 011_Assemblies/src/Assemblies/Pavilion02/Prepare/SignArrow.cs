/*
 * Arrow sign that is made penetratable after Perform. StartMove places it and swings it back and
 * forth between two points in a ping-pong loop. Hide only sets its alpha to zero.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours.UI;
using ZennoVik.Behaviours;
using ZennoVik.Tweens;
using ZennoVik.UI;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Data;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion02.Prepare
{
	public class SignArrow : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{

		#region Override methods
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate() { return true; });
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			Penetratable.AddComponentTo(this, Penetratable.PenetrateFlags.ALL);
		}
		#endregion

		public void StartMove(Vector3 fromPosition, Vector3 toPosition, bool reverse = false)
		{
			if (reverse)
			{
				// The flip multiplies the current x scale, so two reversed calls in a row cancel
				// each other out. A non-reversed call keeps any mirroring already applied.
				scale = new Vector3(scale.x * -1.0f, scale.y, scale.z);
			}

			position = fromPosition;
			alpha = 1.0f;
			// pingPong keeps the arrow swinging between the two points on a 0.5-second leg. Hide
			// does not stop this tween; it only zeroes alpha.
			Move(fromPosition, toPosition, 0.5f, EaseType.easeInOutSine, LoopType.pingPong);
		}

		public void Hide()
		{
			alpha = 0.0f;
		}
	}
}
