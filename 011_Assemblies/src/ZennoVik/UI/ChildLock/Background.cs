/*
 * Background is the ChildLock background image; it adds one prepare step that is complete at once
 * and otherwise leaves all work to Image, while implementing IAssemblyRawImage.
 */
namespace ZennoVik.UI.ChildLock
{

	using System.Collections;
	using UnityEngine;
	using ZennoVik.Assemblies.Core;

	public class Background : Image, IAssemblyRawImage
	{
		#region - MonoBehaviour
		#endregion - MonoBehaviour

		#region - Construction

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate
			{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
		#endregion - Construction

		#region - Private Method
		#endregion - Private Method
		#region - Protected Internal Method
		#endregion - Protected Internal Method
		#region - Public Method
		#endregion - Public Method
	}
}
