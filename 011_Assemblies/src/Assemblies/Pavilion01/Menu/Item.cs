/*
 * Menu image for one cake choice, built from a menu-item model. Preparation picks its sprite
 * sheet, name, position and image, and Perform enlarges it and listens for taps. A tap records the
 * cake type and hands the item to Menu.Container.PhaseSelect, and Forcus later moves it to its
 * selected spot.
 */
using Models.Pavilion01;
using Models.Pavilion01.Enumerates;
using ZennoVik;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion01.Menu
{
	public class Item : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		public Models.Pavilion01.Menu.Item menuItem;

		public Item() : base()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				// Without a model there is nothing to show, so the delegate returns false before
				// setting any property.
				if (menuItem == null)
				{
					return false;
				}
				switch (menuItem.type)
				{
					// Only these four types use the Parts01 sheet; every other type keeps whatever
					// sheet is already set.
					case CakeType.Cake23:
					case CakeType.Cake24:
					case CakeType.Cake25:
					case CakeType.Special:
						spriteSheetName = "Pavilion01/Menu/Parts01";
						break;
					default:
						break;
				}
				
				// For example, Cake23 gives the name "ItemCake23".
				name = "Item{0}".Sprintf(menuItem.type.ToString());
				position = menuItem.positionItem;
				imageName = menuItem.imageNameItem;
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			
			yield return StartCoroutine(base.Perform());
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);

			scale = new Vector3(1.1f, 1.1f, 1.1f);
		}

		public void Forcus()
		{
			sequence.InitOrLoad("Forcus").Add(() =>
			{
				position = Models.Pavilion01.Menu.itemMap[menuItem.type].positionSelected;
				// Each call adds another 10, so calling Forcus twice raises the item by 20.
				sortingOrder += 10;
				scale = new Vector3(1.25f, 1.25f, 1.25f);
			}).Run();
				
		}


		// ----

		private void OnPointerDown(PointerEventData eventData)
		{
			// Once the container has a selection, further taps are ignored, so the chosen cake
			// type is not overwritten.
			if (Menu.Container.instance.selected)
			{
				return;
			}
			
			Models.Pavilion01.Cake.instance.cakeType = menuItem.type;

			FlurryManager.logEvent("Action:Tap:Pavilion01:Menu:{0}".Sprintf(menuItem.type.ToString()));

			Utility.API.SendCountPlay(Constant.API_COUNT_PLAY_PARAMETER_TYPE_MAP[menuItem.type]);

			Menu.Container.instance.PhaseSelect(this);
		}
	}
}
