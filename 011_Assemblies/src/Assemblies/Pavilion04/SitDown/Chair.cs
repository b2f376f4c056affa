/*
 * One of the three chairs in the sit-down scene. It is placed by its index and reacts when a
 * pointer enters it while the patient is being dragged.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion04.SitDown
{
	public class Chair : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		// セッター
		private int _index = 0;
		public int index
		{
			get
			{
				return _index;
			}

			set
			{
				if ( _index != value )
				{
					_index = value;
				}
			}
		}

		// Implement IAssemblySprite
		// Implement MonoBehaviour
		public override void Prepare()
		{
			base.Prepare();


			onPrepareDelegateList.Add(() =>
			{
				// An index of -1 makes this preparation step report false instead of placing the
				// chair.
				if (index == -1)
				{
					return false;
				}

				// Chairs stack downward and draw further in front as the index rises. Index 0 sits
				// at (150, 500) with order 20, and index 2 sits at (150, 500 - 880 = -380) with
				// order 40.
				position = new Vector2(150, 500 - 440 * index);
				sortingOrder = 20 + 10 * index;

				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine (base.Perform ());
			AddEventHandler(EventTriggerType.PointerEnter, OnPointerEnter);
		}

		private void OnPointerEnter(PointerEventData eventData)
		{
            // The sit-down sequence starts only when the patient is being dragged and the pointer
            // enters the chair the container picked; every other chair ignores the event.
            if ( Container.instance.dragged && Container.instance.correctChairIndex == index )
            {
                Container.instance.StartSitDownAnimation();
            }
		}
	}
}
