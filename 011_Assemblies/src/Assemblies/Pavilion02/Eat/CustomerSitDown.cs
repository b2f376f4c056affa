/*
 * A customer sprite in the sitting-down pose. It draws from the type's "01" sheet, while the eat
 * and mumble sprites use "02". Its names are resolved from the current customer type during
 * prepare, and Hide only zeroes alpha.
 */
using ZennoVik;

namespace Assemblies.Pavilion02.Eat
{
	public class CustomerSitDown : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add (() => {
				spriteSheetName = "Pavilion02/Eat/Customers/{0}01".Sprintf (Models.Pavilion02.Customer.instance.typeString);
				imageName = "{0}_sitdown".Sprintf (Models.Pavilion02.Customer.instance.typeLowerString);
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());
		}

		public void Hide ()
		{
			alpha = 0.0f;
		}
	}
}
