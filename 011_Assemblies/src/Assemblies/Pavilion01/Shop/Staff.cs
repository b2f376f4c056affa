using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using System.Collections;

namespace Assemblies.Pavilion01.Shop
{
	public class Staff : Image, IAssemblySprite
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
		/// The model changes first so the image takes the name for the new status.
		/// </summary>
		public void ChangeStatus(Models.Pavilion01.Enumerates.StaffStatus status)
		{
			Models.Pavilion01.Staff.instance.ChangeStatus(status);
			imageName = Models.Pavilion01.Staff.instance.imageName;
		}
	}
}
