/*
 * Pie base that the Container updates as the scene moves on. Its sprite changes when the dough is
 * placed and at each jam step. PrepareDeco creates one ItemTarget for each entry of
 * ApplePie.DECO_LIST.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Extensions;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using Models.Pavilion01;
using ZennoVik.Tweens;
using UnityEngine;
using Assemblies.Pavilion01.Common;


namespace Assemblies.Pavilion01.ApplePie02
{
	public class Sponge : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{

		public Sponge (){}

		public override void Prepare(){
			base.Prepare ();

			onPrepareDelegateList.Add (delegate {
				return true;
			});
				
		}

		public override IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform ());
		}

		public void PutDough(){
			spriteSheetName = "Pavilion01/ApplePie/APDough_4";
			imageName = "applepie_with_sponge";
		}

		public void PutJam(int state){
			// Steps 1 and 2 use APProcessing_1, and step 3 uses APProcessing_2. Step 2, for
			// example, gives the image pie_with_jam_02.
			if (state > 2) {
				spriteSheetName = "Pavilion01/ApplePie/APProcessing_2";
			} else {
				spriteSheetName = "Pavilion01/ApplePie/APProcessing_1";
			}
			imageName = "pie_with_jam_{0:D2}".Sprintf(state);
		}

		public void PrepareDeco(){
			foreach (var data in ApplePie.DECO_LIST) {
				Instantiate<ItemTarget>().data = data;
			}
		}
	}

}
