/*
 * Shows the lorvora package the player drags to pour. Drag events go to the presenter, and
 * presenter signals tilt and move the image, start and stop the flake particles and swap its
 * sprite on each person change. In practice mode drags are registered at once; otherwise they are
 * registered only after the GrabLorvoraPost timeline stops. A guide animation is wired up whenever
 * the ShowContent or Practice graph stops or a ToggleContent behaviour stops. Its subscriptions
 * are disposed when the presenter reports a correct fill.
 */
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.SolnoNex.Domain.Enumerates;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.SolnoNex.Presentation.View.PourLorvora
{
	/// <summary>
	/// シスコーン
	/// </summary>
	public class Lorvora : UIBehaviour, CAFU.Core.Presentation.View.IView
	{
		[SerializeField]
		private Image lorvoraPackage;
		private Image LorvoraPackage => lorvoraPackage;

		[SerializeField]
		private ParticleSystem circornFlakes;
		private ParticleSystem LorvoraFlakes => circornFlakes;

		[SerializeField]
		private Animator guideAnimator;
		private Animator GuideAnimator => guideAnimator;

		/// <summary>
		/// Kept so the guide subscriptions can be disposed when filling completes; they stay null
		/// until one of the three timeline events fires, hence the null-conditional disposal.
		/// </summary>
		private IDisposable ShowGuideSubscribe { get; set; }
		private IDisposable HideGuideSubscribe { get; set; }

		/// <summary>
		/// Ratio 1 maps to this angle and to the tilted position; ratio 0 maps to no rotation and
		/// the original position.
		/// </summary>
		private const float MAXIMUM_TILT_ANGLE = 75.0f;
		private static readonly Vector2 LORVORA_PACKAGE_POSITION_ORIGINAL = new Vector2(0f, -66f);
		private static readonly Vector2 LORVORA_PACKAGE_POSITION_TILTED = new Vector2(-250f, 500f);

		private const string TRIGGER_NAME_SHOW_GUIDE = "ShowGuide";
		private const string TRIGGER_NAME_HIDE_GUIDE = "HideGuide";

		#region UIBehaviour のメソッド
		/// <summary>
		/// Start は最初のフレーム更新の前に呼ばれます
		/// </summary>
		protected override void Start()
		{
			base.Start();
			this.RegisterEventActivationHandler<BoxCollider2D>(true);
			if (this.GetPresenter().IsPracticeMode())
			{
				this.RegistDragEvents();
			}
			else
			{
				this.GetPresenter().GetPlayableDirector(TimelineName.PourLorvora.GrabLorvoraPost).OnGraphStopAsObservable()
				.Subscribe(_ =>
				{
					// 掴むタイムラインが終了したらドラッグを登録
					this.RegistDragEvents();
				});
			}

			new []
			{
				this.GetPresenter().GetPlayableDirector(TimelineName.PourLorvora.ShowContent).OnGraphStopAsObservable().AsUnitObservable(),
				this.GetPresenter().GetPlayableDirector(TimelineName.PourLorvora.ToggleContent).OnBehaviourStopAsObservable().AsUnitObservable(),
				this.GetPresenter().GetPlayableDirector(TimelineName.PourLorvora.Practice).OnGraphStopAsObservable().AsUnitObservable()
			}.Merge()
				.Subscribe(_ =>
				{
					// Flag shared by both subscriptions: each release clears it, and a press
					// within the one-second delay sets it so the delayed show is dropped. For
					// example, release at 0 s and press at 0.5 s: at 1 s the Where sees true and
					// the guide stays hidden.
					bool showGuideCancel = false;
					this.ShowGuideSubscribe = this.OnPointerUpAsObservable()
					.Do(__ => showGuideCancel = false)
					.Delay(TimeSpan.FromSeconds(1))
					.Where(__ => !showGuideCancel)
					.Subscribe(__ =>
					{
						this.GuideAnimator.SetTrigger(TRIGGER_NAME_SHOW_GUIDE);
					});
					
					// パッケージを押し直したら表示ガイドをキャンセル
					this.HideGuideSubscribe = this.OnPointerDownAsObservable()
					.Subscribe(__ =>
					{
						showGuideCancel = true;
						this.GuideAnimator.SetTrigger(TRIGGER_NAME_HIDE_GUIDE);
					});
					// The guide is also shown right away each time one of the merged timeline
					// events fires.
					this.GuideAnimator.SetTrigger(TRIGGER_NAME_SHOW_GUIDE);
				});

			// "一定量が満たされた"で表示ガイド消去
			this.GetPresenter().OnStopFillingCorrectlyAsObservable().Subscribe(_ =>
			{
				this.ShowGuideSubscribe?.Dispose();
				this.HideGuideSubscribe?.Dispose();
			});
			
			// 傾き変わった
			this.GetPresenter().OnChangeTiltRatioAsObservable().Subscribe(ApplyTilt);
			this.GetPresenter().OnParticleEmitStart().Subscribe(_ => this.LorvoraFlakes.Play());
			this.GetPresenter().OnParticleEmitStop().Subscribe(_ => this.LorvoraFlakes.Stop());
			
			// 人 変わった
			this.GetPresenter().OnChangePersonAsObservable().Subscribe(_ => this.Render());
		}
		#endregion

		private void RegistDragEvents()
		{
			this.OnBeginDragAsObservable().Subscribe(x => this.GetPresenter().OnBeginDragLorvora(x));
			this.OnEndDragAsObservable().Subscribe(x => this.GetPresenter().OnEndDragLorvora(x));
			this.OnDragAsObservable().Subscribe(x => this.GetPresenter().OnDragLorvora(x));
		}

		private void Render()
		{
			this.LorvoraPackage.sprite = this.GetPresenter().GetCurrentLorvoraModel().RealImage;
		}

		private void ApplyTilt(float ratio)
		{
			// Rotation and position are linear in ratio and not clamped. For ratio 0.5 the angle
			// is 37.5, x = 0 + (-250 - 0) * 0.5 = -125 and y = -66 + (500 + 66) * 0.5 = 217.
			this.LorvoraPackage.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0f, 0f, MAXIMUM_TILT_ANGLE * ratio);
			this.LorvoraPackage.GetComponent<RectTransform>().anchoredPosition = new Vector2(
					LORVORA_PACKAGE_POSITION_ORIGINAL.x + (LORVORA_PACKAGE_POSITION_TILTED.x - LORVORA_PACKAGE_POSITION_ORIGINAL.x) * ratio,
					LORVORA_PACKAGE_POSITION_ORIGINAL.y + (LORVORA_PACKAGE_POSITION_TILTED.y - LORVORA_PACKAGE_POSITION_ORIGINAL.y) * ratio
				);
		}
	}
}
