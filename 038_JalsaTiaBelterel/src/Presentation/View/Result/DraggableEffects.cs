/*
 * Moves a particle effect to the pointer and repeats a sound while the user drags, for the one
 * EffectType set on this instance. The presenter's effect-change stream sets Enabled, which
 * filters the presenter's drag streams so that only the matching instance reacts. A drag end, a
 * switch to another effect, or a resume from app pause stops the particles and the sound.
 */
using System;
using UnityEngine;
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Application.Enumerate;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Belterel.Presentation.View.Result
{
	public class DraggableEffects : UIBehaviour, IView
	{
		[SerializeField]
		private EffectType effectType;

		/// <summary>
		/// Repeat period of the drag sound. Observable.Interval first fires after one period, so
		/// the first sound plays 0.5 s after the drag begins.
		/// </summary>
		private static readonly float INTERVAL_SECONDS_PLAY_DRAGGING_SE = 0.5f;

		public EffectType EffectType
		{
			get { return this.effectType; }
		}

		private ParticleSystem ParticleSystem
		{
			get; set;
		}

		private Boolean Enabled
		{
			get; set;
		}

		private Boolean IsPause
		{
			get; set;
		}

		private IDisposable DisposablePlayDraggingSE
		{
			get; set;
		}

		private AudioSource AudioSource
		{
			get; set;
		}

		protected override void Start()
		{
			base.Start();

			this.Initialize();

			this.GetPresenter().OnChangeEffectsAsObservable().Subscribe(
				(EffectType effectType) =>
				{
					// Leaving this effect mid-drag stops it; passing null works because OnEndDrag
					// ignores its argument.
					if(this.Enabled && effectType != this.EffectType)
					{
						this.OnEndDrag(null);
					}

					// Enabled starts false, so drags are ignored until this stream names this
					// instance's effect type.
					this.Enabled = effectType == this.EffectType;
				}
			)
			.AddTo(this);

			this.StartOnBeginDrag();
			this.StartOnDrag();
			this.StartOnEndDrag();
		}

		private void Initialize()
		{
			this.ParticleSystem = this.GetComponent<ParticleSystem>();
			this.AudioSource = this.GetComponent<AudioSource>();

			MainThreadDispatcher.OnApplicationPauseAsObservable().Where(x => x).Subscribe(
				_ => this.IsPause = true
			)
			.AddTo(this);

			// Only a resume that follows a recorded pause acts. One frame later the particles and
			// the sound loop stop and the flag clears.
			MainThreadDispatcher.OnApplicationPauseAsObservable().Where(x => !x && this.IsPause).DelayFrame(1).Subscribe(
				_ =>
				{
					this.ParticleSystem.Stop();
					this.DisposablePlayDraggingSE?.Dispose();
					this.IsPause = false;
				}
			)
			.AddTo(this);
		}

		private void StartOnBeginDrag()
		{
			this.GetPresenter().OnBeginDragEffectsAsObservable().Where(_ => this.Enabled).Subscribe(
				this.OnBeginDrag
			)
			.AddTo(this);
		}

		private void OnBeginDrag(PointerEventData pointerEventData)
		{
			this.ParticleSystem.Play();
			this.OnDrag(pointerEventData);
			this.PlayDraggingSE();
		}

		private void PlayDraggingSE()
		{
			this.DisposablePlayDraggingSE = Observable.Interval(TimeSpan.FromSeconds(INTERVAL_SECONDS_PLAY_DRAGGING_SE)).Subscribe(
				_ => this.AudioSource.Play()
			)
			.AddTo(this);
		}

		private void StartOnDrag()
		{
			this.GetPresenter().OnDragEffectsAsObservable().Where(_ => this.Enabled).Subscribe(
				this.OnDrag
			)
			.AddTo(this);
		}

		private void OnDrag(PointerEventData pointerEventData)
		{
			this.transform.position = this.GetPosition(pointerEventData);
		}

		private void StartOnEndDrag()
		{
			this.GetPresenter().OnEndDragEffectsAsObservable().Where(_ => this.Enabled).Subscribe(
				this.OnEndDrag
			)
			.AddTo(this);
		}

		private void OnEndDrag(PointerEventData pointerEventData)
		{
			this.ParticleSystem.Stop();
			this.DisposablePlayDraggingSE?.Dispose();
		}

		private Vector3 GetPosition(PointerEventData pointerEventData)
		{
			Vector3 worldPosition = default;
			// Projects the screen point onto the plane of this RectTransform as seen by
			// Camera.main; the returned success flag is ignored.
			RectTransformUtility.ScreenPointToWorldPointInRectangle(this.transform as RectTransform, pointerEventData.position, Camera.main, out worldPosition);
			return worldPosition;
		}
	}
}
