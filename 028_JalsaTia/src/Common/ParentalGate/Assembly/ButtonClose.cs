/*
 * Close button of the parental gate: a press blocks further input through EventActivator and fires
 * the Pump animation, and that animation's end event hides the gate through Root without judging
 * any colour. The correct count therefore stays below three, so Dialog.OnEndHide later takes the
 * OnHide branch.
 */
using AccessorUtility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

// ReSharper disable CheckNamespace
namespace JalsaTia.Common.ParentalGate.Assembly
{
	public class ButtonClose : UIBehaviour, IAnimatorAccessor
	{
		// ========================================
		// Constant
		// ----------------------------------------
		private const string ANIMATOR_TRIGGER_NAME_PUMP = "Pump";

		// ========================================
		// Lifecycle
		// ----------------------------------------

		protected override void Start()
		{
			base.Start();

			this.RegisterEventActivationHandler(true);

			this.OnPointerDownAsObservable()
				.Subscribe(OnPointerDown);
		}

		private void Update()
		{
		}

		// ========================================
		// Animation
		// ----------------------------------------

		private void Pump()
		{
			this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_PUMP);
		}

		// ========================================
		// Event handler
		// ----------------------------------------

		private void OnPointerDown(PointerEventData eventData)
		{
			// Input is deactivated first so no other tap lands while the animation plays; it is
			// switched back on only when Dialog finishes hiding.
			EventActivator.Instance.Deactivate();
			Pump();
		}

		// ========================================
		// Animation event
		// ----------------------------------------

		public void OnEndPump()
		{
			Root.Instance.Hide();
		}
	}
}
