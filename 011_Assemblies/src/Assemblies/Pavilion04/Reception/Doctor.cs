/*
 * Draws the reception doctor and owns one speech balloon, chosen in Perform by the current
 * process: the reception Balloon in Ready, otherwise the roulette Balloon that shows the chosen
 * order. ShowBalloon and HideBalloon repeat the same process check. The process must not change
 * between Perform and those calls, or they reach a field that was never set. The other methods
 * play voice lines, walk the doctor away or switch its image to the payment pose.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using Models.Pavilion04;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion04.Reception
{
	public class Doctor : Image, IAssemblySprite
	{
		private Balloon balloon;
		private Roulette.Balloon orderBalloon;

		public Doctor() : base()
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
			if (GameData.instance.currentProcess == GameData.Process.Ready)
			{
				balloon = Instantiate<Balloon>();
			}
			else
			{
				orderBalloon = Instantiate<Roulette.Balloon>();
			}
		}

		public void PlayVoiceWelcome()
		{
			ResourceLoader.instance.PlayVoice("Pavilion04/Reception/VO_welcome");
		}

		public void PlayVoiceRegistration()
		{
			ResourceLoader.instance.PlayVoice("Pavilion04/Reception/VO_registration_card");
		}

		public void PlayVoiceLetsGo()
		{
			ResourceLoader.instance.PlayVoice("Pavilion04/Reception/VO_lets_go");
		}

		public void ShowBalloon()
		{
			if (GameData.instance.currentProcess == GameData.Process.Ready)
			{
				balloon.Show();
			}
			else
			{
				// Lifts the order balloon 300 units before it fades in; each call adds another
				// 300, so calling it twice stacks the offset.
				orderBalloon.position = new Vector2(orderBalloon.position.x, orderBalloon.position.y + 300.0f);
				orderBalloon.ShowOrder();
			}
		}

		public void CheckOrder()
		{
			// Only valid outside Ready, since orderBalloon is created only then.
			orderBalloon.CheckOrder();
		}

		public void HideBalloon()
		{
			if (GameData.instance.currentProcess == GameData.Process.Ready)
			{
				balloon.Hide();
			}
			else
			{
				orderBalloon.Hide();
			}
		}

		public void LetsGo()
		{
			imageName = "doctor_walk";
			// Two 0.4-second linear hops, (-100, 40) then (-100, -40), leave the doctor 200 units
			// left at its starting height after 0.8 seconds.
			sequence.Init("LetsGoDoctor").MoveByWithWait(this, new Vector3(-100.0f, 40.0f, 1.0f), 0.4f, EaseType.linear).MoveByWithWait(this, new Vector3(-100.0f, -40.0f, 1.0f), 0.4f, EaseType.linear).Run();
		}

		public void ShowOrderSheet()
		{
			imageName = null;
			spriteSheetName = "Pavilion04/Reception/Parts02";
			imageName = "doctor_payment";
		}
	}
}
