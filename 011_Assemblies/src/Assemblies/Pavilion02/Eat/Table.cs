/*
 * A table sprite with no setup of its own. Its prepare step succeeds at once, and Perform only
 * runs the base sequence.
 */
namespace Assemblies.Pavilion02.Eat
{
	public class Table : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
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
