/*
 * Roulette face of the balloon: after Perform it loops frames named from course_0, and stopping
 * freezes it on the image for the chosen order option.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using Models.Pavilion04;
using System.Collections;

namespace Assemblies.Pavilion04.Roulette
{
	public class BalloonCourseOther : Image, IAssemblySprite
	{
		private const string PREFIX_IMAGE_NAME = "course_0";

		private SpriteAnimation spriteAnimation;

		public BalloonCourseOther() : base()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate ()
			{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			spriteAnimation = SpriteAnimation.AddComponentTo(this, PREFIX_IMAGE_NAME, 8, true, true);
		}

		public void StopWithSE()
		{
			ResourceLoader.instance.PlaySE("Pavilion04/Roulette/SE_stop_roulette");
			// The option is chosen before Stop so that the new choice is shown; calling Stop alone
			// shows whatever option is already set.
			GameData.instance.SelectOrderOption();
			Stop();
		}

		public void Stop()
		{
			spriteAnimation.StopAnimation();
			if (GameData.instance.orderOption == GameData.OrderOption.Brushing)
			{
				imageName = "course_brush";
			}
			else
			{
				// The enum value plus one, padded to two digits: a value of 2 gives course_03.
				imageName = "course_{0:D2}".Sprintf((int)GameData.instance.orderOption + 1);
			}
		}
	}
}
