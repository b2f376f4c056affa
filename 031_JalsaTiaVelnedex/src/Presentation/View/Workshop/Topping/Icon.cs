/*
 * Draggable topping icon. When the presenter supplies the model for the serialized Type, the icon
 * takes that model's icon sprite and voice clip, deactivates the shared EventActivator, and
 * activates it again when the presenter signals the topping start. Starting a drag selects the
 * topping and plays its voice, and the icon then follows the pointer. A drag end or an app pause
 * snaps the icon back and releases the topping. When a different topping is selected, this icon
 * also returns to its start position.
 */
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using UnityModule;
using JalsaTia.Velnedex.Domain.Enumerates;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.Topping
{
	public class Icon : UIBehaviour, IView
	{
		/// <summary>
		/// Captured at the end of the initialization callback; every reset returns the icon to this
		/// local position.
		/// </summary>
		Vector3 OriginalPosition { get; set; }
		[SerializeField] private ToppingType Type;
		[SerializeField] private AudioSource AudioSource;

		/// <summary>
		/// Voice clip from the model, assigned to the AudioSource each time a drag begins.
		/// </summary>
		private AudioClip audioClip;

		protected override void Start()
		{
			base.Start();

			// initialize from presenter
			this.GetPresenter().InitializeToppingAsObservable(Type)
					.Subscribe(model =>
				{

					// set topping image sprite
					GetComponent<Image>().sprite = model.IconSprite;
					audioClip = model.Voice;
					this.RegisterEventActivationHandler();
					UnityModule.Singleton<EventActivator>.Instance.Deactivate();

					this.GetPresenter().OnStartToppingAsObservable
							.Subscribe(_ =>
						{
							Singleton<EventActivator>.Instance.Activate();
						});

					this.OnBeginDragAsObservable()
							.Subscribe(OnBeginDrag)
							.AddTo(this);
					this.OnDragAsObservable()
							.Subscribe(OnDrag)
							.AddTo(this);

					this.OnEndDragAsObservable()
							.Subscribe(_ => OnEndDrag())
							.AddTo(this);

					// Any application pause notification is handled like a drag end, so an icon
					// left mid-drag snaps back and its topping is released.
					MainThreadDispatcher.OnApplicationPauseAsObservable()
							.Subscribe(_ => OnEndDrag())
							.AddTo(this);
					// Observe selected topping

					this.GetPresenter().OnSelectToppingAsObservable()
							.Where(toppingModel => toppingModel.Type != Type)
							.Subscribe(_ =>
						{
							InitializePosition();
						})
							.AddTo(this);

					OriginalPosition = transform.localPosition;
				})
					.AddTo(this);
		}



		private void OnBeginDrag(PointerEventData pointerEventData)
		{
			// Turning off raycast blocking lets raycasts pass through the icon to the UI under it
			// while it is dragged; InitializePosition turns blocking back on.
			GetComponent<CanvasGroup>().blocksRaycasts = false;

			this.GetPresenter().SelectTopping(Type);

			AudioSource.clip = audioClip;
			AudioSource.Play();
		}

		private void OnDrag(PointerEventData eventData)
		{
			Vector3 worldPosition;
			// Converts the pointer's screen point into a world point on the icon's own
			// RectTransform plane through Camera.main, so the icon follows the pointer in world
			// space.
			RectTransformUtility.ScreenPointToWorldPointInRectangle(transform as RectTransform, eventData.position, Camera.main, out worldPosition);
			transform.position = worldPosition;
		}

		private void OnEndDrag()
		{
			// The reset runs before ReleaseTopping, so the icon is already back in place and
			// blocking raycasts when the presenter handles the release.
			InitializePosition();

			this.GetPresenter().ReleaseTopping();
		}

		/// <summary>
		/// Shared reset for drag end, app pause and another topping's selection; it restores both
		/// the position and raycast blocking.
		/// </summary>
		private void InitializePosition()
		{
			transform.localPosition = OriginalPosition;
			GetComponent<CanvasGroup>().blocksRaycasts = true;
		}
	}
}
