/*
 * Chooses the result caption image the same way as the star: result_word4 for a new best score,
 * otherwise result_word followed by the game rank.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion05.Recycle
{
	public class ResultWord : Image, IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				if (Models.Pavilion05.Recycle.instance.gamePoint > 0 && Models.Pavilion05.Recycle.instance.gamePoint > DAO.Prefs.GameDataPavilion05.GetRecycleMaxPoint())
				{
					imageName = "result_word4";
				}
				else
				{
					// The rank is formatted straight into the name, so rank 2 yields result_word2.
					imageName = "result_word{0}".Sprintf(Models.Pavilion05.Recycle.instance.JudgeGameRank());
				}
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
