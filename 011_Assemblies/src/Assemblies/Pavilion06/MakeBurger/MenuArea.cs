/*
 * Burger selection screen. Prepare sizes it to the Container. Perform plays the choose voice, then
 * adds the title and one MenuIcon for each entry of BURGER_LIST, with indices 0, 1, 2 and so on.
 * Selected turns off input on all icons.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assemblies.Pavilion06.MakeBurger
{
	public class MenuArea : global::ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		private List<MenuIcon> menuList = new List<MenuIcon>();

		public override void Prepare()
		{
			base.Prepare();
			base.onPrepareDelegateList.Add(delegate
			{
				size = Container.instance.size;
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/VO_mc_hamburger_choose");
			Instantiate<MenuTitle>();
			int num = 0;
			foreach (Models.Pavilion06.MakeBurger.Burger burger in Models.Pavilion06.MakeBurger.BURGER_LIST)
			{
				MenuIcon menuIcon = Instantiate<MenuIcon>();
				menuIcon.burger = burger;
				menuIcon.index = num;
				menuList.Add(menuIcon);
				num++;
			}
		}

		/// <summary>
		/// Disabling every icon stops a second burger from being picked while the first one is
		/// being handled.
		/// </summary>
		public void Selected()
		{
			foreach (MenuIcon menu in menuList)
			{
				menu.eventReceivable = false;
			}
		}
	}
}
