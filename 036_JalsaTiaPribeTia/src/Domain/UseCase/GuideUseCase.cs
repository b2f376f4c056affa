/*
 * Holds the current guide state for the udon and for two side-menu slots, each in a
 * ReactiveProperty that subscribers observe. Push methods build a new guide value and publish it
 * with SetValueAndForceNotify, so subscribers are notified even when the new value equals the old
 * one. RePush methods resend the stored value unchanged. The nested Factory creates the three
 * properties and then calls Initialize, which seeds each one with a non-guiding default.
 */
namespace JalsaTia.PribeTia.Domain.UseCase
{
	using System;
	using UnityEngine;
	using UniRx;
	using CAFU.Core.Domain.Model;
	using CAFU.Core.Domain.UseCase;
	using CAFU.Core.Utility;
	using JalsaTia.PribeTia.Application.Enumerate;
	using JalsaTia.PribeTia.Domain.Model;

	public class GuideUseCase : IUseCase
	{
		ReactiveProperty<GuideUdon> OnGuideUdon;
		ReactiveProperty<GuideSideMenu> OnGuideTempura;
		ReactiveProperty<GuideSideMenu> OnGuideRiceBall;

		public GuideUseCase()
		{

		}

		private void Initialize()
		{
			OnGuideUdon.Value = new GuideUdon(false, UdonName.ColdLarge);
			OnGuideTempura.Value = new GuideSideMenu(false, SideMenu.Kakiage);
			OnGuideRiceBall.Value = new GuideSideMenu(false, SideMenu.RiceBall);
		}

		public void PushGuideUdon(bool isGuide, IOrderModel orderModel)
		{
			var model = new GuideUdon(isGuide, orderModel.OrderUdon);

			OnGuideUdon.SetValueAndForceNotify(model);
		}

		public void RePushGuideUdon()
		{
			// Republishes the stored value so every subscriber receives it again without the guide
			// state changing.
			OnGuideUdon.SetValueAndForceNotify(OnGuideUdon.Value);
		}

		public IObservable<GuideUdon> OnGuidUdonAsObservable()
		{
			return OnGuideUdon.AsObservable();
		}

		public void PushGuideSideMenu(bool isGuide, SideMenu sideMenu)
		{
			// RiceBall has its own stream. Every other side menu, not only tempura, is published
			// on the tempura stream.
			if(sideMenu == SideMenu.RiceBall)
			{
				var model = new GuideSideMenu(isGuide, sideMenu);

				OnGuideRiceBall.SetValueAndForceNotify(model);
			}
			else
			{
				var model = new GuideSideMenu(isGuide, sideMenu);

				OnGuideTempura.SetValueAndForceNotify(model);
			}
		}

		public void RePushGuideTempura()
		{
			OnGuideTempura.SetValueAndForceNotify(OnGuideTempura.Value);
		}

		public IObservable<GuideSideMenu> OnGuideTempuraAsObservable()
		{
			return OnGuideTempura.AsObservable();
		}

		public void RePushGuideRiceBall()
		{
			OnGuideRiceBall.SetValueAndForceNotify(OnGuideRiceBall.Value);
		}

		public IObservable<GuideSideMenu> OnGuideRiceBallAsObservable()
		{
			return OnGuideRiceBall.AsObservable();
		}

		public class Factory : DefaultUseCaseFactory<GuideUseCase>
		{
			protected override void Initialize(GuideUseCase instance)
			{
				base.Initialize(instance);

				instance.OnGuideUdon = new ReactiveProperty<GuideUdon>();
				instance.OnGuideTempura = new ReactiveProperty<GuideSideMenu>();
				instance.OnGuideRiceBall = new ReactiveProperty<GuideSideMenu>();
				// This call must follow the property creation above, because Initialize writes to
				// their Value.
				instance.Initialize();
			}
		}

		public struct GuideUdon
		{
			public bool IsGuide;
			public UdonName UdonName;

			public GuideUdon(bool isGuide, UdonName udonName)
			{
				this.IsGuide = isGuide;
				this.UdonName = udonName;
			}
		}

		public struct GuideSideMenu
		{
			public bool IsGuide;
			public SideMenu SideMenu;

			public GuideSideMenu(bool isGuide, SideMenu sideMenu)
			{
				this.IsGuide = isGuide;
				this.SideMenu = sideMenu;
			}
		}
	}
}
