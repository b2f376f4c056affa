/*
 * ButtonStar is one of the ChildLock star buttons, placed by its index and drawn in its star
 * color. Pressing shows the "on" sprite, while releasing or leaving the button restores "off". A
 * click compares the button's color with the container's target color and updates the correct and
 * incorrect streak counters shared on Container.instance.
 */
namespace ZennoVik.UI.ChildLock
{

	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.EventSystems;

	using ZennoVik.Assemblies.Core;

	public class ButtonStar: Image, IAssemblySprite
	{
		#region - Public Field
		public Container.StarColor starColor;
		public int index;
		#endregion - Public Field

		private List<Vector2> positionList;

		#region - MonoBehaviour
		#endregion - MonoBehaviour

		#region - Construction

		public ButtonStar()
		{
			// -1 marks an unset index; the prepare step reports false until both index and
			// starColor are assigned.
			index = -1;

			// Index 0, 1 and 2 place the star at x = -270, 0 and 270, all at y = -169.
			List<Vector2> l = new List<Vector2>();
			l.Add(new Vector2(-270.0f, -169.0f));
			l.Add(new Vector2(0.0f, -169.0f));
			l.Add(new Vector2(270.0f, -169.0f));
			positionList = l;
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate
			{
				if (Container.StarColor.NONE == starColor)
				{
					return false;
				}
				if (-1 == index)
				{
					return false;
				}
				position = positionList[index];
				// The sprite name inserts the lowercased enum member name between button_star_ and
				// the _off or _on suffix.
				imageName = "button_star_{0}_off".Sprintf(starColor.ToString().ToLower());
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
			AddEventHandler(EventTriggerType.PointerUp, OnPointerUp);
			AddEventHandler(EventTriggerType.PointerExit, OnPointerExit);
			AddEventHandler(EventTriggerType.PointerClick, OnPointerClick);
		}

		private void OnPointerDown(PointerEventData eventData)
		{
			imageName = "button_star_{0}_on".Sprintf(starColor.ToString().ToLower());
		}

		private void OnPointerUp(PointerEventData eventData)
		{
			imageName = "button_star_{0}_off".Sprintf(starColor.ToString().ToLower());
		}

		private void OnPointerExit(PointerEventData eventData)
		{
			imageName = "button_star_{0}_off".Sprintf(starColor.ToString().ToLower());
		}

		private void OnPointerClick(PointerEventData eventData)
		{
			if (starColor == Container.instance.starColor)
			{
				// A matching click extends the correct streak and resets the incorrect one, and a
				// wrong click does the reverse, so each counter holds consecutive results.
				Container.instance.correctCount += 1;
				Container.instance.incorrectCount = 0;
			}
			else
			{
				Container.instance.correctCount = 0;
				Container.instance.incorrectCount += 1;
			}
		}
		#endregion - Construction
	}
}
