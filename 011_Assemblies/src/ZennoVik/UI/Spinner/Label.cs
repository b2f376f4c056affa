/*
 * Text line of the spinner overlay. Its text and font size are bound to the Container's reactive
 * properties, and it fades out whenever the text becomes null or empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Utilities;

using UniRx;

namespace ZennoVik.UI.Spinner
{
	//------------------------------------------------------------------------------------------------------------------------------
	public class Label : ZennoVik.Assemblies.Core.Text
	{
		//--------------------------------------------------------------------------------------------------------------------------
		public Label() { }

		//--------------------------------------------------------------------------------------------------------------------------
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
				{
					Container.instance.labelText.Subscribe(a => text = a);
					// Maps null or empty text to alpha 0 and any other text to alpha 1, tweened
					// over 0.5 seconds on each change.
					Container.instance.labelText.Select(a => string.IsNullOrEmpty(a) ? 0 : 1.0f).Subscribe(a => AlphaTo(a, 0.5f));
					Container.instance.labelFontSize.Subscribe(a => fontSize = a);
					return true;
				}
			);
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
