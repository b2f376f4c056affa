/*
 * Displays the vending machine artwork as a raw-image assembly rather than a sprite. It has no
 * prepare condition and no event handlers.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class VendingMachine : Image, IAssemblyRawImage
	{
		public VendingMachine()
		{
		}

		//----------------------------------------------------------------

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate () {
				return true;
			});
		}

		// アセットバンドル変更版
		public override IEnumerator Perform()
		{
			// テクスチャ生成
			yield return StartCoroutine(base.Perform());
		}
	}
}
