/*
 * The fill image of the fire gauge. It is created inside FireGaugeMask and has no setup of its
 * own.
 */
namespace Assemblies.Pavilion02.Grill
{
	public class FireGaugeForeground : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add (() => {
				return true;
			});

		}

		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());
		}
	}
}
