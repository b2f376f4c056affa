/*
 * Plays the Animator trigger for each effect type that the Result presenter announces, then
 * reactivates input events.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Application.Enumerate;
using UniRx;
using AccessorUtility;

namespace JalsaTia.Belterel.Presentation.View.Result
{
	public class Effects : UIBehaviour, IView, IAnimatorAccessor
	{
		protected override void Start()
		{
			base.Start();

			this.StartObservingOnShowEffect();
		}

		private void StartObservingOnShowEffect()
		{
			this.GetPresenter().OnShowEffectAsObservable().Subscribe(
				this.OnChangeEffects
			)
			.AddTo(this);
		}

		private void OnChangeEffects(EffectType effectType)
		{
			// Type_01 to Type_05 map to the triggers Bubble, Gritter, Heart, Flower and Steam; any
			// other value sets no trigger.
			switch(effectType)
			{
				case EffectType.Type_01: 
					this.Animator().SetTrigger("Bubble");
					break;
				case EffectType.Type_02: 
					this.Animator().SetTrigger("Gritter");
					break;
				case EffectType.Type_03: 
					this.Animator().SetTrigger("Heart");
					break;
				case EffectType.Type_04: 
					this.Animator().SetTrigger("Flower");
					break;
				case EffectType.Type_05: 
					this.Animator().SetTrigger("Steam");
					break;
			}

			// Runs for every value, including unmapped ones, and re-enables the events that the
			// Result Controller deactivated at scene start.
			UnityModule.EventActivator.Instance.Activate();
		}
	}
}
