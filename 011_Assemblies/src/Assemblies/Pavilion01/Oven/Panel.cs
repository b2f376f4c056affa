/*
 * Oven control panel image whose Perform creates the switch Button and the Temperature part once
 * the panel itself is shown.
 */
using Models.Pavilion01;

namespace Assemblies.Pavilion01.Oven
{
	public class Panel : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		public Panel() : base()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			Instantiate<Button>();
			Instantiate<Temperature>();
		}
	}
}
