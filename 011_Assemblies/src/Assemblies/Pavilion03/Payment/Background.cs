/*
 * Raw-image background for the payment screen; Show fades it in over 0.5 with sine easing.
 */
using UnityEngine;

using UnityEngine.UI;

using System.Collections;

using ZennoVik;

using ZennoVik.Tweens;

using ZennoVik.UI;

using static ZennoVik.Assemblies.Base;

using ZennoVik.Assemblies.Core;
using Image = ZennoVik.Assemblies.Core.Image;



namespace Assemblies.Pavilion03.Payment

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



		/// <summary>
		/// No other code path in this class changes its visibility.
		/// </summary>
		public void Show()

		{

			FadeIn(0.5f, EaseType.easeInOutSine);

		}

	}

}
