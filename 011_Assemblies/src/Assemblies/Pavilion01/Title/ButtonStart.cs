/*
 * Start button of the title screen. It fades in and then pulses its scale. A press runs a bounce
 * animation and then switches from the title container to the shop container. The press also sets
 * Container.nowToggle so that ButtonForParent stops reacting, and it closes ForParent01 if that
 * container is open.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion01.Title
{
	public class ButtonStart : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		public ButtonStart()
		{
		}
		public override void
		Prepare()
		{
			base.Prepare();

			this.onPrepareDelegateList.Add(
				() =>
				{
					return true;
				}
			);
		}
		public override IEnumerator
		Perform()
		{
			yield return StartCoroutine(base.Perform());

			this.AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);

			// The Initialize sequence fades the button in over 0.25 s and only then starts the
			// pulse, so the pulse never begins while the button is still invisible.
			this.sequence.Init("Initialize", false).
						  FadeInWithWait(this, 0.25f, EaseType.linear).
						  Add(
							() =>
							{
								// Pulse timing: wait 1.5 s, grow to 1.1x over 0.5 s, wait 0.5 s,
								// then return to 1x over 0.25 s.
								this.sequence.InitOrLoad("PumpStartButton", true).Wait(1.5f).Add(
									() =>
									{
										this.ScaleTo(Vector3.one * 1.1f, 0.5f, EaseType.easeInOutSine);
									}
								).
								Wait(0.5f).Add(
									() =>
									{
										this.ScaleTo(Vector3.one, 0.25f, EaseType.easeInOutSine);
									}
								).
								Run();
							}
						  ).
						  Run();
		}
		private void
		OnPointerDown(PointerEventData eventData)
		{
			// Nothing in this method sets eventReceivable back to true, so the button takes a
			// single press. Setting nowToggle makes ButtonForParent ignore taps from here on.
			this.eventReceivable = false;
			Container.instance.nowToggle = true;
			
			FlurryManager.logEvent("Action:Tap:Pavilion01:Title:Start");
			
			// The pulse must stop before the press animation starts, otherwise both sequences
			// would tween the scale at the same time.
			if (this.sequence.Exists("PumpStartButton"))
			{
				this.sequence.Load("PumpStartButton").StopImmediately();
			}

			this.sequence.InitOrLoad("Start", false).Add(
				() =>
				{
					ResourceLoader.instance.PlaySE("Pavilion01/Common/SE_button");
					// The scale snaps to 0.8 and then eases back to 1 over 1 s with
					// easeOutElastic. After that, a further 0.5 s passes before the containers
					// switch.
					this.scale = new Vector3(0.8f, 0.8f, 0.8f);
				}
			).
			ScaleToWithWait(this, new Vector3(1f, 1f, 1f), 1f, EaseType.easeOutElastic).
			Wait(0.5f).
			Add(
				() =>
				{
					if (Root.instance.GetComponentInChildren<Assemblies.Pavilion01.ForParent01.Container>() != null)
					{
						Root.instance.HideContainer<Assemblies.Pavilion01.ForParent01.Container>();	
					}

					// The shop phase is set to ReserveBefore before the toggle call, so it is in
					// place when the shop container replaces the title.
					Models.Pavilion01.Shop.instance.phase = Models.Pavilion01.Enumerates.ContainerShopPhase.ReserveBefore;
					Root.instance.ToggleContainer<Assemblies.Pavilion01.Shop.Container, Assemblies.Pavilion01.Title.Container>();
				}
			).
			Run();
		}
	}
}
