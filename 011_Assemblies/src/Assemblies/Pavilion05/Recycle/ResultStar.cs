/*
 * Sets the result star image in a prepare delegate: a new best score gives star4, otherwise the
 * game rank picks star1 to star3. Perform only runs the base display.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion05.Recycle
{
	public class ResultStar : Image, IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				// A new best needs a positive score strictly above the stored maximum, so a score
				// of 120 against a best of 120 goes to the rank branch.
				if (Models.Pavilion05.Recycle.instance.gamePoint > 0 && Models.Pavilion05.Recycle.instance.gamePoint > DAO.Prefs.GameDataPavilion05.GetRecycleMaxPoint())
				{
					imageName = "recicle_result_star4";
				}
				else
				{
					// A rank outside 1 to 3 leaves imageName unchanged.
					switch (Models.Pavilion05.Recycle.instance.JudgeGameRank())
					{
						case 3:
							imageName = "recicle_result_star3";
							break;
						case 2:
							imageName = "recicle_result_star2";
							break;
						case 1:
							imageName = "recicle_result_star1";
							break;
					}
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
