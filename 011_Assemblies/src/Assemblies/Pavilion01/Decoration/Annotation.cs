/*
 * Text element used in decoration; it has no behaviour beyond the base text lifecycle.
 */
using System.Collections;

namespace Assemblies.Pavilion01.Decoration
{
	using ZennoVik.Assemblies.Core;

	public class Annotation : ZennoVik.Assemblies.Core.Text
	{
		public override void Prepare()
		{
			base.Prepare();

			this.onPrepareDelegateList.Add(() =>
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
