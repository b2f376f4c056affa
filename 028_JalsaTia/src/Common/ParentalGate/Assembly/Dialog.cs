/*
 * Animated dialog panel that starts and ends the gate. Its Start asks Root to set up and show the
 * gate. The Show and Hide triggers play animations whose end events enable input and, after
 * hiding, report the outcome through Manager's callbacks before unloading the gate scene.
 */
using AccessorUtility;
using UnityEngine;
using UnityModule;

// ReSharper disable CheckNamespace
namespace JalsaTia.Common.ParentalGate.Assembly
{
	public class Dialog : MonoBehaviour, IAnimatorAccessor
	{
		// ========================================
		// Constant
		// ----------------------------------------
		private const string ANIMATOR_TRIGGER_NAME_SHOW = "Show";
		private const string ANIMATOR_TRIGGER_NAME_HIDE = "Hide";

		// ========================================
		// Lifecycle
		// ----------------------------------------

		private void Start()
		{
			Root.Instance.Show();
		}

		// ========================================
		// Animation
		// ----------------------------------------

		public void Show()
		{
			this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW);
		}

		public void Hide()
		{
			this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_HIDE);
		}

		// ========================================
		// Animation event
		// ----------------------------------------

		public void OnEndShow()
		{
			EventActivator.Instance.Activate();
		}

		public void OnEndHide()
		{
			// Only three correct taps invoke OnShow; a failed round or the close button invokes
			// OnHide.
			if (Root.Instance.IsCorrect())
			{
				Manager.Instance.OnShow?.Invoke();
			}
			else
			{
				Manager.Instance.OnHide?.Invoke();
			}
			EventActivator.Instance.Activate();
			Manager.Instance.Hide();
		}
	}
}
