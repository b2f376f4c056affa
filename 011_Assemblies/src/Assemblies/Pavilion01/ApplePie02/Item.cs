/*
 * Item shown on the decoration panel. After its base entry it creates an ItemSender, the draggable
 * piece the player drops onto the pie. It has no input of its own.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Extensions;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Tweens;
using UnityEngine;
using Assemblies.Pavilion01.Common;
using Image = ZennoVik.Assemblies.Core.Image;


namespace Assemblies.Pavilion01.ApplePie02
{
	public class Item : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{

		public Item (){}

		public override void Prepare(){
			base.Prepare ();

			onPrepareDelegateList.Add (delegate {
				return true;
			});
				
		}

		public override IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform ());
			Instantiate<ItemSender>();
		}
	}

}
