/*
 * Shows the large number image for the selected slot, choosing its sprite name during preparation
 * from Container's zero-based selection index.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class ImgNumber : Image, IAssemblySprite
	{
		public ImgNumber()
		{
		}

		//----------------------------------------------------------------

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => {
				// The selection index is zero-based but the image number is one-based: index 0
				// gives "btn_l_nomber1".
				imageName = StringExtension.Sprintf(
					"btn_l_nomber{0}",
					Container.instance.nowSelectionIndex + 1
				);
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
