/*
 * Drives the milk-carton view of the pouring minigame. Drag begin, drag and drag end events go
 * straight to the presenter. The presenter in turn pushes back a tilt ratio that rotates and moves
 * the carton, plus start and stop signals for the falling-milk particles. Once the ShowContent
 * timeline's graph or the ToggleContent timeline's behaviour stops, a hint animation is armed: it
 * reappears a second after the pointer is released and hides on touch. Those hint subscriptions
 * are disposed when the presenter reports that correct filling has stopped.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.SolnoNex.Presentation.View.PourMilk
{
	public class Milk : UIBehaviour, IView
	{
		#region Constant field
		/// <summary>
		/// Carton anchored positions at tilt ratio 0 and 1; ApplyTilt interpolates linearly between
		/// them.
		/// </summary>
		readonly static Vector2 MILK_PACKAGE_POSITION_ORIGINAL = new Vector2(0f, -66f);
		readonly static Vector2 MILK_PACKAGE_POSITION_TILTED = new Vector2(-150f, 350f);

		const float MAXIMUM_TILT_ANGLE = 75f;
		const string TRIGGER_NAME_SHOW_GUIDE = "ShowGuide";
		const string TRIGGER_NAME_HIDE_GUIDE = "HideGuide";

		#endregion

		#region Serialize field

		[SerializeField]
		Image milkPackage;

		[SerializeField]
		ParticleSystem milkFall;

		[SerializeField]
		Animator guideAnimator;

		#endregion

		#region Property

		Image MilkPackage => milkPackage;

		ParticleSystem MilkFall => milkFall;

		Animator GuideAnimator => guideAnimator;

		IDisposable ShowGuideSubscribe { get; set; }

		IDisposable HideGuideSubscribe { get; set; }

		#endregion

		#region Monobehaviour lifecycle

		protected override void Start()
		{
			base.Start();

			this.RegisterEventActivationHandler();

			this.OnBeginDragAsObservable()
				.Subscribe(x => this.GetPresenter().OnBeginDragMilk(x));

			this.OnEndDragAsObservable()
				.Subscribe(x => this.GetPresenter().OnEndDragMilk(x));

			this.OnDragAsObservable()
				.Subscribe(x => this.GetPresenter().OnDragMilk(x));

			Observable.Merge(
				this.GetPresenter().GetPlayableDirector(TimelineName.PourMilk.ShowContent).OnGraphStopAsObservable().AsUnitObservable(),
				this.GetPresenter().GetPlayableDirector(TimelineName.PourMilk.ToggleContent).OnBehaviourStopAsObservable().AsUnitObservable())
				.Subscribe(_ =>
				{
					// Shared by both subscriptions below. A pointer down during the one-second
					// delay sets it, so the delayed show is dropped, and each new pointer up
					// clears it again.
					var showGuideCancel = false;

					// わからない場合にガイドを表示する
					ShowGuideSubscribe = this.OnPointerUpAsObservable()
						.Do(__ => showGuideCancel = false)
						.Delay(TimeSpan.FromSeconds(1))
						.Where(__ => !showGuideCancel)
						.Subscribe(__ => GuideAnimator.SetTrigger(TRIGGER_NAME_SHOW_GUIDE));

					// 触ったらガイドを消す
					HideGuideSubscribe = this.OnPointerDownAsObservable()
						.Subscribe(__ =>
						{
							showGuideCancel = true;
							GuideAnimator.SetTrigger(TRIGGER_NAME_HIDE_GUIDE);
						});

					//ガイドの状態を初期化する
					GuideAnimator.SetTrigger(TRIGGER_NAME_SHOW_GUIDE);
				});

			this.GetPresenter().OnStopFillingCorrectlyAsObservable()
				.Subscribe(_ =>
				{
					ShowGuideSubscribe?.Dispose();
					HideGuideSubscribe?.Dispose();
				});

			this.GetPresenter().OnChangeTiltRatioAsObservable()
				.Subscribe(ApplyTilt);

			this.GetPresenter().OnParticleEmitStart()
				.Subscribe(_ => MilkFall.Play());

			this.GetPresenter().OnParticleEmitStop()
				.Subscribe(_ => MilkFall.Stop());
		}

		/// <summary>
		/// Maps ratio linearly to a Z rotation of up to 75 degrees and a position between the two
		/// carton constants. For example, 0.5 gives 37.5 degrees at (-75, 142), and ratios outside
		/// 0..1 extrapolate.
		/// </summary>
		void ApplyTilt(float ratio)
		{
			MilkPackage.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0f, 0f, MAXIMUM_TILT_ANGLE * ratio);
			MilkPackage.GetComponent<RectTransform>().anchoredPosition = new Vector2(
				MILK_PACKAGE_POSITION_ORIGINAL.x + ((MILK_PACKAGE_POSITION_TILTED.x - MILK_PACKAGE_POSITION_ORIGINAL.x) * ratio),
				MILK_PACKAGE_POSITION_ORIGINAL.y + ((MILK_PACKAGE_POSITION_TILTED.y - MILK_PACKAGE_POSITION_ORIGINAL.y) * ratio));
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			milkPackage = null;
		}

		#endregion
	}
}
