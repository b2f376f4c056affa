/*
 * An oil sprite under the meat. Show sets half alpha and grows it to 1.3, and Expand grows it to
 * 1.6. Both scalings use the same 7.0 as the gauge and the meat fades.
 */
namespace Assemblies.Pavilion02.Grill
{
	public class MeatOil : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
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
	
		public void Show ()
		{
			alpha = 0.5f;
			ScaleTo (new UnityEngine.Vector3 (1.3f, 1.3f, 1.0f), 7.0f);
		
		}

		public void Expand ()
		{
			ScaleTo (new UnityEngine.Vector3 (1.6f, 1.6f, 1.0f), 7.0f);
		}
	}
}
