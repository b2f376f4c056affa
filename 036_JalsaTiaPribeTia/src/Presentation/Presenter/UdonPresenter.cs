/*
 * Presents the udon game scene. A factory wires eleven use cases into the presenter, and then the
 * presenter subscribes once each to the start-end, finish-begin and finish-end signals to start,
 * pause and end the game. Starting resets the stored udon score, activates the shared
 * EventActivator, starts a timer and creates the first order. Ending writes Score back to the
 * score use case and transitions to the result scene, where UdonResultPresenter reads it. Every
 * other public method forwards to OrderUseCase, UdonUseCase, SideMenuUseCase, GuideUseCase or
 * RoutingUseCase, so order, stock, position and guide state live in those use cases, not here.
 */
using System;
using System.Linq;
using UniRx;
using UnityModule;
using JalsaTia.PribeTia.Domain.Model;
using CAFU.Timer.Presentation.Presenter;
using CAFU.Timer.Domain.UseCase;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Domain.UseCase;
using System.Collections.Generic;
using UnityEngine;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using JalsaTia.Common.PunctualBand.Domain.UseCase;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.PribeTia.Utilty;
using CAFU.Point.Domain.UseCase;
using CAFU.Routing.Presentation.Presenter;
using UnityEngine.SceneManagement;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Common.Avatar.Domain.Usecase;

namespace JalsaTia.PribeTia.Presentation.Presenter
{
	public class UdonPresenter : ITimerPresenter, IPunctualBandPresenter, IMusicPresenter<MusicName>, IAvatarPartsPresenter
	{
		public class Factory : DefaultPresenterFactory<UdonPresenter>
		{
			protected override void Initialize(UdonPresenter instance)
			{
				base.Initialize(instance);
				instance.OrderUseCase = new OrderUseCase.Factory().Create();
				instance.UdonUseCase = new UdonUseCase.Factory().Create();
				instance.SideMenuUseCase = new SideMenuUseCase.Factory().Create();
				instance.GuideUseCase = new GuideUseCase.Factory().Create();
				instance.ScoreUserCase = new ScoreUserCase.Factory().Create();
				instance.AvatarPartsUseCase = new AvatarPartsUseCase.Factory().Create();
				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
				instance.TimerUseCase = new TimerUseCase.Factory().Create();
				instance.PunctualBandUseCase = new PunctualBandUseCase.Factory().Create();
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
				instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
				// Runs only after every use case property is set, because the subscriptions it
				// makes go through extension methods called on this presenter.
				instance.Initialize();
			}
		}

		private OrderUseCase OrderUseCase { get; set; }
		private UdonUseCase UdonUseCase { get; set; }
		private SideMenuUseCase SideMenuUseCase { get; set; }
		private GuideUseCase GuideUseCase { get; set; }
		private ScoreUserCase ScoreUserCase { get; set; }
		/// <summary>
		/// The public getters here and on MusicUseCase, TimerUseCase and PunctualBandUseCase expose
		/// these use cases to the presenter interfaces this class implements.
		/// </summary>
		public IAvatarPartsUseCase AvatarPartsUseCase { get; private set; }
		public IMusicUseCase<MusicName> MusicUseCase { get; set; }
		public ITimerUseCase TimerUseCase { get; private set; }
		public IPunctualBandUseCase PunctualBandUseCase { get; private set; }
		private TransitionUseCase TransitionUseCase { get; set; }
		private RoutingUseCase RoutingUseCase { get; set; }
		/// <summary>
		/// GamePause sets this to true, and nothing in this class sets it back to false.
		/// </summary>
		public bool IsGamePause { get; set; }
		/// <summary>
		/// Other code keeps the running score through the public setter. GameEnd copies it into
		/// ScoreUserCase, while GameStart resets only the stored value, not this property.
		/// </summary>
		public int Score { get; set; }
		public string AnalyticsSceneName => "udon";

		private void Initialize()
		{
			// Each subscription takes only the first signal, so start, pause and end each run at
			// most once per presenter instance.
			this.OnEndStartAsObservable()
				.Take(1)
				.Subscribe(_ =>
				{
					GameStart();
				});

			this.OnBeginFinishAsObservable()
				.Take(1)
				.Subscribe(_ =>
				{
					GamePause();
				});

			this.OnEndFinishAsObservable()
				.Take(1)
				.Subscribe(_ =>
				{
					GameEnd();
				});
		}

		/// <summary>
		/// The length handed to StartTimer when the game starts.
		/// </summary>
		private const float GAME_TIME = 99f;

		public void GameStart()
		{
			// Clears the stored udon score at the start of each round; GameEnd later overwrites it
			// with Score.
			ScoreUserCase.SetUdonScore(0);
			Singleton<UnityModule.EventActivator>.Instance.Activate();
			this.StartTimer(GAME_TIME);
			CreateOrder();
		}

		public void GamePause()
		{
			// Only flags the pause and deactivates the EventActivator; the timer is not touched
			// here.
			IsGamePause = true;
			Singleton<UnityModule.EventActivator>.Instance.Deactivate();
		}

		public void GameEnd()
		{
			// Score must be stored before the transition, because UdonResultPresenter.ResultStart
			// reads it through GetUdonScore in the next scene.
			ScoreUserCase.SetUdonScore(Score);
			TransitionUseCase.Transition(SceneName.Udon_Result.GetFullQualifiedSceneName());
		}

		#region オーダー
		public void CreateOrder()
		{
			// The order methods below forward their arguments to OrderUseCase unchanged. The Push
			// calls and On…AsObservable streams are paired by name, and the presenter keeps no
			// order state of its own.
			OrderUseCase.CreateOrder();
		}

		public IObservable<IOrderModel> OnAddOrderModelAsObservable()
		{
			return OrderUseCase.OnAddOrderModelAsObservable();
		}

		public void UpdateOrder(int index, OrderState state)
		{
			OrderUseCase.UpdateOrder(index, state);
		}

		public IObservable<OrderState> OnOrderStateAsObservable(int index, OrderState state)
		{
			return OrderUseCase.OnOrderStateAsObservable(index, state);
		}

		public void CheckOrderUdon(UdonName name, bool isColdKamaage = false)
		{
			OrderUseCase.CheckOrderUdon(name, isColdKamaage);
		}

		public void PushOrderUdonType(UdonType udonType)
		{
			OrderUseCase.PushOrderUdonType(udonType);
		}

		public IObservable<UdonType> OnPushOrderUdonTypeAsObservable()
		{
			return OrderUseCase.OnPushOrderUdonTypeAsObservable();
		}

		public void PushOrderUdonSize(UdonSize udonSize)
		{
			OrderUseCase.PushOrderUdonSize(udonSize);
		}

		public IObservable<UdonSize> OnPushOrderUdonSizeAsObservable()
		{
			return OrderUseCase.OnPushOrderUdonSizeAsObservable();
		}

		public void PushStopZoomIcon()
		{
			OrderUseCase.PushStopZoomIcon();
		}

		public IObservable<Unit> OnStopZoomIconAsObservable()
		{
			return OrderUseCase.OnStopZoomIconAsObservable();
		}

		public IObservable<bool> OnOrderJudgeAsObservable(int index)
		{
			return OrderUseCase.OnOrderJudgeAsObservable(index);
		}

		public IObservable<Unit> OnOrderUdonCreateAsObservable(int index)
		{
			return OrderUseCase.OnOrderUdonCreateAsObservable(index);
		}

		public void PushOrderUdonGetStart(UdonSize udonSize)
		{
			OrderUseCase.PushOrderUdonGetStart(udonSize);
		}

		public void PushOrderUdonGetEnd(UdonSize udonSize)
		{
			OrderUseCase.PushOrderUdonGetEnd(udonSize);
		}

		public IObservable<UdonSize> OnPushOrderUdonGetStartAsObservable()
		{
			// The OrderUseCase members called here and on the next getter are spelled
			// OnPushOrderUdonGetStartAsObserbavle and OnPushOrderUdonGetEndAsObserbavle; the
			// presenter's own names use the usual spelling.
			return OrderUseCase.OnPushOrderUdonGetStartAsObserbavle();
		}

		public IObservable<UdonSize> OnPushOrderUdonGetEndAsObservable()
		{
			return OrderUseCase.OnPushOrderUdonGetEndAsObserbavle();
		}

		public IObservable<IList<OrderState>> OnOrderMoveAsObservable(int index, OrderState beforeTarget, OrderState currentTarget)
		{
			return OrderUseCase.OnOrderMoveAsObservable(index, beforeTarget, currentTarget);
		}

		public IUdonModel GetOrderUdon(int index = -1)
		{
			// The default index of -1 is passed to OrderUseCase as is. OrderUseCase returns an
			// UdonName, which UdonUseCase then turns into a model.
			var name = OrderUseCase.GetOrderUdon(index);
			return GetUdonModel(name);
		}

		public List<ISideMenuModel> GetOrderSideMenu(int index = -1)
		{
			// Each SideMenu name is mapped to its model through SideMenuUseCase and collected into
			// a new list. An empty list from OrderUseCase yields an empty list, and callers may
			// change the result without touching the use case's list.
			var list = OrderUseCase.GetOrderSideMenu(index);
			return list.Select(x =>
			{
				return GetSideMenuModel(x);
			}).ToList();
		}
		#endregion

		#region モデル
		public IUdonModel GetUdonModel(UdonName name)
		{
			return UdonUseCase.GetUdonModel(name);
		}

		public ISideMenuModel GetSideMenuModel(SideMenu name)
		{
			return SideMenuUseCase.GetSideMenuModel(name);
		}
		#endregion

		#region サイドメニュー在庫
		public int GetSideMenuStockCount(SideMenu sideMenu)
		{
			// The stock, cooking-table, tempura-position and rice-ball-position methods all
			// forward to the single SideMenuUseCase instance, so they act on its state for each
			// SideMenu value.
			return SideMenuUseCase.GetStockCount(sideMenu);
		}

		public IObservable<int> OnSideMenuStockAsObservable(SideMenu sideMenu)
		{
			return SideMenuUseCase.OnSideMenuStockAsObservable(sideMenu);
		}

		public void AddSideMenuStock(SideMenu sideMenu)
		{
			SideMenuUseCase.AddStockCount(sideMenu);
		}

		public void MinusSideMenuStock(SideMenu sideMenu)
		{
			SideMenuUseCase.MinusStockCount(sideMenu);
		}
		#endregion

		#region 調理台
		public void AddCookingTableCount(SideMenu sideMenu)
		{
			SideMenuUseCase.AddCookingTableCount(sideMenu);
		}

		public void MinusCookingTableCount(SideMenu sideMenu)
		{
			SideMenuUseCase.MinusCookingTableCount(sideMenu);
		}

		public int GetCookingTableCount(SideMenu sideMenu)
		{
			return SideMenuUseCase.GetCookingTableCount(sideMenu);
		}

		public int GetMaxCookingTableCount(SideMenu sideMenu)
		{
			return SideMenuUseCase.GetMaxCookingTableCount(sideMenu);
		}
		#endregion

		#region テンプラ位置調整
		public void AddTempuraPosIndex(int index, SideMenu menu)
		{
			SideMenuUseCase.AddTempuraPosIndex(index, menu);
		}

		public void RemoveTempuraPosIndex(int index)
		{
			SideMenuUseCase.RemoveTempuraPosIndex(index);
		}

		public int GetTempuraPosIndex(SideMenu menu)
		{
			return SideMenuUseCase.GetTempuraPosIndex(menu);
		}

		public bool CheckTempuraPosIndex(int index)
		{
			return SideMenuUseCase.CheckTempuraPosIndex(index);
		}
		#endregion

		#region おにぎり位置調整
		public void AddRiceBallPosIndex(int index, SideMenu menu)
		{
			SideMenuUseCase.AddRiceBallPosIndex(index, menu);
		}

		public void RemoveRiceBallPosIndex(int index)
		{
			SideMenuUseCase.RemoveRiceBallPosIndex(index);
		}

		public int GetRiceBallPosIndex(SideMenu menu)
		{
			return SideMenuUseCase.GetRiceBallPosIndex(menu);
		}

		public bool CheckRiceBallPosIndex(int index)
		{
			return SideMenuUseCase.CheckRiceBallPosIndex(index);
		}
		#endregion

		#region サイドメニュー操作
		public void PushOrderSideMenuClone(SideMenu menu)
		{
			SideMenuUseCase.PushOrderSideMenuClone(menu);
		}

		public IObservable<SideMenuUseCase.SideMenuClone> OnOrderSideMenuCloneAsObservable()
		{
			return SideMenuUseCase.OnOrderSideMenuCloneAsObservable();
		}

		public void PushOrderSideMenuTarget(SideMenu menu, Transform transform)
		{
			SideMenuUseCase.PushOrderSideMenuTarget(menu, transform);
		}

		public IObservable<SideMenuUseCase.SideMenuTarget> OnOrderSideMenuTargetAsObservable()
		{
			return SideMenuUseCase.OnOrderSideMenuTargetAsObservable();
		}
		#endregion

		#region お手伝いUI
		public void PushGuideUdon(bool isGuide, IOrderModel orderModel)
		{
			GuideUseCase.PushGuideUdon(isGuide, orderModel);
		}

		//再生成させるためのメソッド
		public void RePushGuideUdon()
		{
			GuideUseCase.RePushGuideUdon();
		}

		public IObservable<GuideUseCase.GuideUdon> OnGuideUdonAsObservable()
		{
			return GuideUseCase.OnGuidUdonAsObservable();
		}

		public void PushGuideSideMenu(bool isGuide, SideMenu sideMenu)
		{
			GuideUseCase.PushGuideSideMenu(isGuide, sideMenu);
		}

		//再生成させるためのメソッド
		public void RePushGuideTempura()
		{
			GuideUseCase.RePushGuideTempura();
		}

		public IObservable<GuideUseCase.GuideSideMenu> OnGuideTempuraAsObservable()
		{
			return GuideUseCase.OnGuideTempuraAsObservable();
		}

		//再生成させるためのメソッド
		public void RePushGuideRiceBall()
		{
			GuideUseCase.RePushGuideRiceBall();
		}

		public IObservable<GuideUseCase.GuideSideMenu> OnGuideRiceBallAsObservable()
		{
			return GuideUseCase.OnGuideRiceBallAsObservable();
		}
		#endregion

		#region チュートリアル
		public void Tutorial()
		{
			// Loads the tutorial additively so the game scene stays loaded underneath it. The game
			// does not start from here, because GameStart waits for the start signal subscribed in
			// Initialize.
			RoutingUseCase.LoadScene(SceneName.Udon_Tutorial.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
		}

		public IObservable<Unit> OnUnloadTutorialAsObservable()
		{
			// Maps the routing use case's unload notification for the tutorial scene to Unit;
			// UdonTutorialPresenter.UnloadScene unloads that same scene name.
			return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Udon_Tutorial.GetFullQualifiedSceneName())
				.AsUnitObservable();
		}
		#endregion
	}
}
