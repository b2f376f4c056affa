/*
 * Keeps one scroll position shared by every instance through a static value. Each frame, if the
 * list moved since the last frame, the new y is stored; otherwise the list is snapped to the
 * stored y.
 */
using UnityEngine;

namespace JalsaTia.Solbevio.Presentation.View.Common
{
	public class PlayerItemListScrollSynchronizer : MonoBehaviour
	{
		private RectTransform RectTrans
		{
			get;
			set;
		}

		private float PrevScrollY
		{
			get;
			set;
		}

		/// <summary>
		/// Static, so a newly started list opens at the position left by an earlier one; it is 0
		/// until any list scrolls.
		/// </summary>
		private static float ScrollY = 0;

		private void Start()
		{
			RectTrans = GetComponent<RectTransform>();
			PrevScrollY = RectTrans.anchoredPosition.y;

			RectTrans.anchoredPosition = new Vector2(RectTrans.anchoredPosition.x, ScrollY);
		}

		private void Update()
		{
			if (RectTrans.anchoredPosition.y != PrevScrollY)
			{
				ScrollY = RectTrans.anchoredPosition.y;
			}
			else
			{
				RectTrans.anchoredPosition = new Vector2(RectTrans.anchoredPosition.x, ScrollY);
			}

			PrevScrollY = RectTrans.anchoredPosition.y;
		}
	}
}
