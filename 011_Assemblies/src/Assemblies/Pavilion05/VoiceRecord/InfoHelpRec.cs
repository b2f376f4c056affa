/*
 * A static help image for the record action. Its prepare step sets no condition, and Perform only
 * builds the sprite without adding any event handlers.
 */
using System.Collections;
using UnityEngine.EventSystems;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class InfoHelpRec : Image, IAssemblySprite
	{
		public InfoHelpRec()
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
			// スプライト生成
			yield return StartCoroutine(base.Perform());
		}
	}
}
