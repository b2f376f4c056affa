/*
 * Static reception poster with no behaviour of its own beyond the base prepare and perform steps.
 */
using ZennoVik.Assemblies.Core;
using System.Collections;

namespace Assemblies.Pavilion04.Reception
{
	public class Poster : Image, IAssemblySprite
	{
		public Poster() : base()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate ()
			{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
