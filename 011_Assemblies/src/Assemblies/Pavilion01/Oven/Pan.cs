/*
 * Groups the pan parts. It creates a griddle for every cake, then the pan back, pan front and
 * sponge for all cakes except Cake15, and the dough last.
 */
using Models.Pavilion01;
using Models.Pavilion01.Enumerates;

namespace Assemblies.Pavilion01.Oven
{
	public class Pan : ZennoVik.Assemblies.Core.Rect
	{
		public Dough dough;
		public Sponge sponge;

		public Pan() : base()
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
			
			Instantiate<Griddle>();
			
			// sponge stays null for Cake15, and Container bakes the sponge only in its non-Cake15
			// branches.
			if (Cake.instance.cakeType != CakeType.Cake15)
			{
				Instantiate<PanBack>();
				Instantiate<PanFront>();

				sponge = Instantiate<Sponge>();
			}

			dough = Instantiate<Dough>();
		}
	}
}
