/*
 * Places the doctor sprite beside the chosen chair and plays the doctor's two voice lines when the
 * sit-down container asks for them.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using UnityEngine;

namespace Assemblies.Pavilion04.SitDown
{
	public class Doctor : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		// Implement IAssemblySprite
		// Implement MonoBehaviour
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				// Shifts the doctor from its base position by the chair choice. Index 0 moves it
				// up 350, index 2 moves it down 350, and index 1 keeps the base position.
				switch (Container.instance.correctChairIndex)
				{
					case 0:
						position = new Vector2(position.x, position.y + 350);
						break;
					case 2:
						position = new Vector2(position.x, position.y - 350);
						break;
					default:
						break;
				}

				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine (base.Perform ());
		}

		public void PlayVoiceHerePlease()
		{
			ResourceLoader.instance.PlayVoice(Container.RESOURCE_PREFIX + "VO_here_please");
		}

		public void PlayVoiceSitDown()
		{
			ResourceLoader.instance.PlayVoice(Container.RESOURCE_PREFIX + "VO_sit_down");
		}
	}
}
