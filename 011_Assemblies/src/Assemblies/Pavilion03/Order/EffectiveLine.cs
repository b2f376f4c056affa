/*
 * A raw-image line effect for the order-complete screen: Show fades it in over 0.5 and then starts
 * a steady rotation.
 */
using UnityEngine;

using UnityEngine.UI;

using System.Collections;

using ZennoVik;

using static ZennoVik.Assemblies.Base;

using ZennoVik.Assemblies.Core;

using ZennoVik.Tweens;

using ZennoVik.UI;
using Image = ZennoVik.Assemblies.Core.Image;



namespace Assemblies.Pavilion03.Order

{

	public class EffectiveLine : Image, IAssemblyRawImage

	{

		public EffectiveLine()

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



		public void Show()

		{

			// InitOrLoad reuses a sequence of the same name if one exists. Rotate only begins
			// after the fade has finished.
			sequence.InitOrLoad("ShowEffectiveLine").FadeInWithWait(this, 0.5f, EaseType.easeInOutSine).Add(()=>Rotate()).Run();

		}



		private void Rotate()

		{

			// One full turn of minus 360 degrees on Z, with a duration of 10 and linear easing.
			sequence.InitOrLoad("RotateEffectiveLine", true).RotateByZWithWait(this, -360, 10, EaseType.linear).Run();

		}

	}

}
