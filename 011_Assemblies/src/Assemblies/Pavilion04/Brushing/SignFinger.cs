/*
 * A pointing hand that shows the player where to drag. Show places it at the start point of one of
 * eight paths and makes it visible. Perform runs a sequence that moves the hand from the start to
 * the end of the current path over 2 s, but only while the Container is enabled. Hide only sets
 * alpha to 0 and leaves the sequence running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Tweens;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion04.Brushing
{
	public class SignFinger : Image, IAssemblySprite
	{
		private int currentProcessIndex = 0;

		/// <summary>
		/// Each entry holds a start point and an end point. Entries 0 to 5 follow the six teeth,
		/// and entries 6 and 7 share one downward swipe for the water steps.
		/// </summary>
		private static List<Vector3[]> POSITION_LIST;

		static SignFinger()
		{
			List<Vector3[]> list = new List<Vector3[]>();

			list.Add(new Vector3[] { new Vector3(-700f, -450f, 0f), new Vector3(-450f, 100f, 0f) });
			list.Add(new Vector3[] { new Vector3(-250f, 200f, 0f), new Vector3(320f, 200f, 0f) });
			list.Add(new Vector3[] { new Vector3(500f, 100f, 0f), new Vector3(750f, -450f, 0f) });
			list.Add(new Vector3[] { new Vector3(-700f, 350f, 0f), new Vector3(-450f, -250f, 0f) });
			list.Add(new Vector3[] { new Vector3(-280f, -350f, 0f), new Vector3(320f, -350f, 0f) });
			list.Add(new Vector3[] { new Vector3(500f, -250f, 0f), new Vector3(750f, 300f, 0f) });
			list.Add(new Vector3[] { new Vector3(0f, 0f, 0f), new Vector3(0f, -450f, 0f) });
			list.Add(new Vector3[] { new Vector3(0f, 0f, 0f), new Vector3(0f, -450f, 0f) });

			POSITION_LIST = list;
		}

		public SignFinger()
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

			sequence
				.InitOrLoad("ShowFingerSign", true, -1)
				.Add(delegate()
				{
					// When the scene is disabled the step does nothing, so the hand stays still
					// during transitions.
					if (!Container.instance.disabled)
					{
						if (currentProcessIndex < POSITION_LIST.Count)
						{
							position = POSITION_LIST[currentProcessIndex][0];
							MoveTo(POSITION_LIST[currentProcessIndex][1], 2f, EaseType.easeOutQuad, LoopType.none);
						}
					}
				})
				.Wait(2.05f)
				.Run();
		}

		public void Show(int currentProcessIndex)
		{
			this.currentProcessIndex = currentProcessIndex;

			// An index at or beyond the eight entries leaves the position and alpha unchanged.
			if (currentProcessIndex < POSITION_LIST.Count)
			{
				position = POSITION_LIST[currentProcessIndex][0];
				alpha = 0.8f;
			}
		}

		public void Hide()
		{
			alpha = 0f;
		}
	}
}
