/*
 * Shows a small number image whose sprite is chosen from the index field, which a creating
 * assembly sets after instantiation.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class ImgNumberS : Image, IAssemblySprite
	{
		public int index = -1;

		public ImgNumberS()
		{
		}

		//----------------------------------------------------------------

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => {
				// The value -1 means unset; the image name is built only after a caller has
				// assigned a real index.
				if( index == -1 )
				{
					return false;
				}

				// Zero-based to one-based: index 2 gives "btn_s_nomber3".
				imageName = StringExtension.Sprintf("btn_s_nomber{0}", index + 1);
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
