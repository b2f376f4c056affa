/*
 * Runs the smile scene, which ends one of two ways depending on the shared game data. At the
 * halfway point it plays a narration and then moves on to the treatment scene for the chosen order
 * option. Otherwise it plays a finishing line for that option, marks the process as Payment and
 * switches to reception. PrepareResources queues only the voice file that the current process and
 * option will play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;

namespace Assemblies.Pavilion04.Smile
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		public const string RESOURCE_PREFIX = "Pavilion04/Smile/";

		// Implement singleton
		private static Container _instance = null;
		public static Container instance { get { return _instance; } }

		public override void Awake()
		{
			_instance = this;
		}

		private void PrepareResources()
		{
			AddPrepareAudioItem(RESOURCE_PREFIX + "SE_finish");

			AddPrepareRawImage(RESOURCE_PREFIX + "background");
			// The patient picture is chosen from the patient model's type string, and it must
			// match the name Patient builds during preparation.
			AddPrepareRawImage(RESOURCE_PREFIX + string.Format("patient_{0}", Models.Pavilion04.Patient.instance.typeLowerString));

			AddPrepareSpriteSheet("Pavilion04/Common/Parts01");
			
			// Only the HalfwayPoint and AllClear processes queue a voice here, and Cleaning and
			// Brushing share the all_clean line.
			switch ( Models.Pavilion04.GameData.instance.currentProcess )
			{
				case Models.Pavilion04.GameData.Process.HalfwayPoint: AddPrepareAudioItem(RESOURCE_PREFIX + "VO_narration"); break;
				case Models.Pavilion04.GameData.Process.AllClear:
				{
					switch ( Models.Pavilion04.GameData.instance.orderOption )
					{
						case Models.Pavilion04.GameData.OrderOption.Cavity: AddPrepareAudioItem(RESOURCE_PREFIX + "VO_finish_cavity"); break;
						case Models.Pavilion04.GameData.OrderOption.Extract: AddPrepareAudioItem(RESOURCE_PREFIX + "VO_finish_extract"); break;
						case Models.Pavilion04.GameData.OrderOption.Cleaning:
						case Models.Pavilion04.GameData.OrderOption.Brushing: AddPrepareAudioItem(RESOURCE_PREFIX + "VO_all_clean"); break;
					}
					break;
				}
			}

		}

		// Implement MonoBehaviour
		public override void Prepare()
		{
			PrepareResources();
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				return true;
			});

			didPerformDelegateList.Add(OnPerform);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine (base.Perform ());
			Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);
			Instantiate<Background>();
			Instantiate<Patient>();
			Instantiate<ParticleTwinkleWhite>();
			Instantiate<ParticleTwinkleYellow>();

			// ハーフウェイポイントの時のみ、左上に戻るボタン表示
			if ( Models.Pavilion04.GameData.instance.currentProcess == Models.Pavilion04.GameData.Process.HalfwayPoint )
			{
				Instantiate<Assemblies.Pavilion04.Common.ButtonPause>();
			}
		}

		private void OnPerform()
		{
			// Every process other than HalfwayPoint takes the all-clean path.
			if ( Models.Pavilion04.GameData.instance.currentProcess == Models.Pavilion04.GameData.Process.HalfwayPoint )
			{
				ShowHalfwayPoint();
			}
			else
			{
				ShowAllClean();
			}
		}

		private void ShowHalfwayPoint()
		{
			// -> ２セット目
			sequence
				.Init("ShowSmileContainerForHalfwayPoint")
				.Wait(1)
				.PlaySE(RESOURCE_PREFIX + "SE_finish")
				.PlayVoice(RESOURCE_PREFIX + "VO_narration")
				.WaitForFinishPlayVoice()
				.Wait(1)
				.Add(() => { 
					// Only Cavity, Extract and Cleaning have a target scene here; any other option
					// makes this step do nothing.
					switch (Models.Pavilion04.GameData.instance.orderOption)
					{
						case Models.Pavilion04.GameData.OrderOption.Cavity:
							Root.instance.ToggleContainer<Assemblies.Pavilion04.Cavity.Container, Container>();
							break;
						case Models.Pavilion04.GameData.OrderOption.Extract:
							Root.instance.ToggleContainer<Assemblies.Pavilion04.Extract.Container, Container>();
							break;
						case Models.Pavilion04.GameData.OrderOption.Cleaning:
							Root.instance.ToggleContainer<Assemblies.Pavilion04.Cleaning.Container, Container>();
							break;
					}
				})
				.Run();
		}

		private void ShowAllClean()
		{
			//　会計画面へ
			var seq = sequence
				.Init("ShowSmileContainerForAllClean")
				.Wait(1)
				.PlaySE(RESOURCE_PREFIX + "SE_finish");

			// The voice step is chained only for a matching option. For any other option, the
			// sequence goes straight from the sound effect to the voice wait.
			switch (Models.Pavilion04.GameData.instance.orderOption)
			{
				case Models.Pavilion04.GameData.OrderOption.Cavity:
					seq = seq.PlayVoice(RESOURCE_PREFIX + "VO_finish_cavity");
					break;
				case Models.Pavilion04.GameData.OrderOption.Extract:
					seq = seq.PlayVoice(RESOURCE_PREFIX + "VO_finish_extract");
					break;
				case Models.Pavilion04.GameData.OrderOption.Cleaning:
				case Models.Pavilion04.GameData.OrderOption.Brushing:
					seq = seq.PlayVoice(RESOURCE_PREFIX + "VO_all_clean");
					break;
			}

			seq.WaitForFinishPlayVoice()
				.Wait(1)
				.Add(() => { 
					// Payment is recorded in the game data before the switch to the reception
					// container is requested.
					Models.Pavilion04.GameData.instance.currentProcess = Models.Pavilion04.GameData.Process.Payment;
					Root.instance.ToggleContainer<Assemblies.Pavilion04.Reception.Container, Container>();
				})
				.Run();
		}
	}
}
