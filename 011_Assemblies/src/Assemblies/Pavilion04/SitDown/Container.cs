/*
 * Runs the sit-down scene as a singleton container. It queues its audio, background and sprite
 * sheets, picks a random correct chair during preparation, and then builds the chairs, target
 * sign, patient, doctor and hint signs. Parts read the singleton's correctChairIndex while
 * preparing and its dragged flag in pointer handlers, so the instance must be set in Awake first.
 * After perform, a timed sequence walks the patient in, shows the hints and enables dragging.
 * Entering the correct chair during a drag starts the sequence that switches to the Ready
 * container.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik;

namespace Assemblies.Pavilion04.SitDown
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		public const string RESOURCE_PREFIX = "Pavilion04/SitDown/";

		// Implement singleton
		private static Container _instance = null;

		// Chairインデックス
		private int _correctChairIndex = -1;
		private bool _dragged = false;

		// 定義
		private Chair[] chairs = new Chair[3];
		private SignTarget signTarget;
		private Patient patient;
		private Doctor doctor;
		private SignArrow signArrow;
		private SignFinger signFinger;

		// フラグ
		public bool dragged
		{
			get
			{
				return _dragged;
			}

			set
			{
				if ( _dragged != value )
				{
					_dragged = value;
				}
			}
		}

		public int correctChairIndex
		{
			get
			{
				return _correctChairIndex;
			}

			set
			{
				if ( _correctChairIndex != value )
				{
					_correctChairIndex = value;
				}
			}
		}
		public static Container instance { get { return _instance; } }

		public override void Awake()
		{
			_instance = this;
		}

		private void PrepareResources()
		{
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_here_please");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_note");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_sit_down");

			AddPrepareRawImage(RESOURCE_PREFIX + "background");

			AddPrepareSpriteSheet("Pavilion04/Common/Parts01");
			AddPrepareSpriteSheet(RESOURCE_PREFIX + "Parts01");
		}


		// Implement MonoBehaviour
		public override void Prepare()
		{
			PrepareResources();
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				// Random.Range with int bounds excludes the maximum, so the index is 0, 1 or 2,
				// matching the three chair slots.
				correctChairIndex = Random.Range(0, 3);
				return true;
			});

			didPerformDelegateList.Add(OnPerform);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine (base.Perform ());

			Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);

			// 部品をインスタンス化していく
			Instantiate<Background>();
			for (int i = 0; i < chairs.Length; i++)
			{
				var chair = Instantiate<Chair>();
				chair.index = i;
				chairs[i] = chair;

				// The target sign is created only once, right after the chair it marks.
				if (i == correctChairIndex)
				{
					signTarget = Instantiate<SignTarget>();
				}
			}
			patient = Instantiate<Patient>();
			doctor = Instantiate<Doctor>();
			signArrow = Instantiate<SignArrow>();
			signFinger = Instantiate<SignFinger>();
			Instantiate<Assemblies.Pavilion04.Common.ButtonPause>();
		}

		private void OnPerform()
		{
			sequence
				.Init("ShowSitDownContainer")
				.Wait(1)
				.Add(() => { patient.Walk(); })
				.Wait(2)
				.Add(() => { patient.StopWalkingAnimation(); signArrow.Show();})
				.PlayVoice(RESOURCE_PREFIX + "VO_note")
				.WaitForFinishPlayVoice()
				.Add(() => { doctor.PlayVoiceHerePlease(); signTarget.Show(); ShowFingerSign(); patient.ActivateDraggable(); })
				.Run();
		}

		public void ShowFingerSign()
		{
			// Once the sit-down sequence exists, no hint is shown, so a later pointer release
			// cannot bring the finger back.
			if (sequence.Exists("StartSitDownAnimation"))
			{
				return;
			}

			signFinger.Show(patient.gameObject.GetLocalPositionFromRoot(), chairs[correctChairIndex].gameObject.GetLocalPositionFromRoot());
		}

		public void HideFingerSign()
		{
			signFinger.Hide();
		}

		public void StartSitDownAnimation()
		{
			// First hides every hint sign and disables the drag ghost. It then walks the patient
			// to the chair, plays the doctor's line, seats the patient, and switches to the Ready
			// container after 3 + 2.5 + 2 = 7.5 seconds of waits.
			sequence
				.Init("StartSitDownAnimation")
				.Add(() => {
					patient.DeactivateDraggable();
					signFinger.Hide();
					signTarget.Hide();
					signArrow.Hide();
					patient.WalkNearbyChair();})
				.Wait(3f)
				.Add(() => {
					patient.StopWalkingAnimation();
					doctor.PlayVoiceSitDown();})
				.Wait(2.5f)
				.Add(() => {
					patient.SitDown();})
				.Wait(2)
				.Add(() => {
					Root.instance.ToggleContainer<Assemblies.Pavilion04.Ready.Container, Container>();
				})
				.Run();
		}
	}
}
