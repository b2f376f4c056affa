/*
 * Roulette doctor sprite whose image comes from the doctor model's ready image. PlayVoiceTreatment
 * plays the treatment line for the doctor's type, using the path the roulette container preloads.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using System.Collections;

namespace Assemblies.Pavilion04.Roulette
{
	public class Doctor : Image, IAssemblySprite
	{
		public Doctor() : base()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate ()
			{
				imageName = Models.Pavilion04.Doctor.instance.imageNameOfReady;
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		public void PlayVoiceTreatment()
		{
			ResourceLoader.instance.PlayVoice(Container.RESOURCE_PREFIX + "VO_treatment_{0}".Sprintf(Models.Pavilion04.Doctor.instance.typeLowerString));
		}
	}
}
