/*
 * One of the coloured star buttons the player taps to pass the gate. A press deactivates input and
 * fires the Pump trigger. The animation's end event calls OnEndPump, which reports this button's
 * colour to Root and then either hides the gate after the third tap or reactivates input for the
 * next one. Input stays blocked from press to the end of the animation, so taps are handled one at
 * a time.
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
	public class ButtonStar : UIBehaviour, IAnimatorAccessor
	{
		// ========================================
		// Types
		// ----------------------------------------
		public enum Color
		{
			/// <summary>
			/// ピンク.
			/// </summary>
			Pink,

			/// <summary>
			/// 黄色.
			/// </summary>
			Yellow,

			/// <summary>
			/// 青.
			/// </summary>
			Blue,
		}

		// ========================================
		// Constant
		// ----------------------------------------
		private const string ANIMATOR_TRIGGER_NAME_PUMP = "Pump";

		// ========================================
		// Fields
		// ----------------------------------------
		[SerializeField]
		private Color colorType;

		// ========================================
		// Propeties
		// ----------------------------------------
		public Color ColorType => colorType;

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
			EventActivator.Instance.Deactivate();
			Pump();
		}

		// ========================================
		// Animation event
		// ----------------------------------------

		public void OnEndPump()
		{
			// Every tap counts, right or wrong; tapping Pink, Pink, Blue when Pink is asked gives
			// 2 correct and 1 incorrect, which finishes the gate but fails it.
			Root.Instance.Judge(colorType);

			if (Root.Instance.IsFinish())
			{
				Root.Instance.Hide();
			}
			else
			{
				EventActivator.Instance.Activate();
			}
		}
	}
}
