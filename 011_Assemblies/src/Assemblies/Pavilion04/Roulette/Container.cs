/*
 * Roulette scene container: it queues its audio and sprite sheets, builds the background, patient,
 * doctor, balloon and pause button, then runs a timed sequence. One second after performing, the
 * doctor speaks and the balloon fades in. After a random 5 to 6 seconds the roulette stops and
 * picks an option, and 2 seconds later the container hands over to PlaqueCheck.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion04.Roulette
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		public const string RESOURCE_PREFIX = "Pavilion04/Roulette/";

		private static Container _instance = null;

		private Doctor doctor;
		private Balloon balloon;

		public Container() : base()
		{
		}

		public static Container instance
		{
			get
			{
				return _instance;
			}
		}

		public override void Awake()
		{
			_instance = this;
		}

		private void PrepareResources()
		{
			AddPrepareAudioItem("Pavilion04/Reception/SE_check_order");
			// This is the same path Doctor.PlayVoiceTreatment plays, so the clip is loaded in
			// advance.
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_treatment_{0}".Sprintf(Models.Pavilion04.Doctor.instance.typeLowerString));
			AddPrepareRawImage("Pavilion04/Ready/background");
			AddPrepareSpriteSheet("Pavilion04/Ready/Parts01");
			AddPrepareSpriteSheet("Pavilion04/Reception/Parts01");
			AddPrepareSpriteSheet("Pavilion04/Common/Parts01");
			AddPrepareSpriteSheet("Pavilion04/Roulette/Parts01");
			AddPrepareSpriteSheet(Models.Pavilion04.Patient.instance.spriteSheetNameOfReady);
		}

		public override void Prepare()
		{
			// Resources are queued before base.Prepare runs, so they are registered before the
			// base preparation starts.
			PrepareResources();
			base.Prepare();
			onPrepareDelegateList.Add(delegate ()
			{
				return true;
			});
			didPerformDelegateList.Add(OnPerform);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			// Escape asks whether to leave, and a yes swaps this container for the title.
			Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);
			Instantiate<Background>();
			Instantiate<Patient>();
			doctor = Instantiate<Doctor>();
			balloon = Instantiate<Balloon>();
			Instantiate<Assemblies.Pavilion04.Common.ButtonPause>();
		}

		private void OnPerform()
		{
			sequence.Init("ShowRouletteContainer", false).Wait(1.0f).Add(delegate ()
			{
				doctor.PlayVoiceTreatment();
				balloon.Show();
			}).Wait(Random.Range(5.0f, 6.0f)).Add(delegate ()
			{
				// With a draw of 5.4, the stop lands 6.4 seconds in and the switch 8.4 seconds in.
				balloon.StopRoulette();
			}).Wait(2.0f).Add(delegate ()
			{
				Root.instance.ToggleContainer<Assemblies.Pavilion04.PlaqueCheck.Container, Container>();
			}).Run();
		}
	}
}
