/*
 * Static background image for the order screen; its only preparation step succeeds at once, so it
 * adds no setup of its own.
 */
using UnityEngine;

using UnityEngine.UI;

using System.Collections;

using ZennoVik;

using ZennoVik.Assemblies.Core;

using ZennoVik.Tweens;

using ZennoVik.UI;
using Image = ZennoVik.Assemblies.Core.Image;



namespace Assemblies.Pavilion03.Order

{

	public class Background : Image, IAssemblyRawImage

	{

		public Background()

		{

		}



		public override void Prepare()

		{

			base.Prepare();



			onPrepareDelegateList.Add(()=>{

				return true;

			});

		}



		public override IEnumerator Perform()

		{

			yield return StartCoroutine(base.Perform());

		}

	}

}
