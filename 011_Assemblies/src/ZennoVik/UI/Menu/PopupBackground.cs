/*
 * The popup's backdrop, whose only behaviour is switching event reception. Popup calls Activate
 * once its fade-in ends and Deactivate from its own Deactivate.
 */
using UnityEngine;
using ZennoVik.Assemblies;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using Image = ZennoVik.Assemblies.Core.Image;

namespace ZennoVik.UI.Menu
{
	public class PopupBackground : Image, IAssemblyRawImage
	{
		public override void Prepare ()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform());
		}

		public void Activate ()
		{
			eventReceivable = true;
		}

		public void Deactivate ()
		{
			eventReceivable = false;
		}
	}
}
