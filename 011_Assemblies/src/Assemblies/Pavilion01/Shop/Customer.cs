using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using System.Collections;

namespace Assemblies.Pavilion01.Shop
{
	public class Customer : Image, IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(
				delegate ()
				{
					return true;
				}
			);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		/// <summary>
		/// The model is updated first, and the image then reads the name the model derived for the
		/// new status.
		/// </summary>
		public void ChangeStatus(Models.Pavilion01.Enumerates.CustomerStatus status)
		{
			Models.Pavilion01.Customer.instance.ChangeStatus(status);
			imageName = Models.Pavilion01.Customer.instance.imageName;
		}
	}
}
