/*
 * A sprite for the customer's eating pose. During prepare it takes its sheet and image names from
 * the current Pavilion02 customer type, so that type must be set before the delegate runs. Show
 * and Hide only switch alpha between full and zero.
 */
using ZennoVik;

namespace Assemblies.Pavilion02.Eat
{
	public class CustomerEat : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add (() => {
				spriteSheetName = "Pavilion02/Eat/Customers/{0}02".Sprintf (Models.Pavilion02.Customer.instance.typeString);
				imageName = "{0}_eat".Sprintf (Models.Pavilion02.Customer.instance.typeLowerString);
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());
		}

		public void Show ()
		{
			alpha = 1.0f;
		}

		public void Hide ()
		{
			alpha = 0.0f;
		}
	}
}
