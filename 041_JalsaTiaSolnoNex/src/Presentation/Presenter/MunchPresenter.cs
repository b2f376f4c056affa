/*
 * Backs the munch results screen: it combines order, family, Lorvora, fruit and flake-sprite
 * lookups per PersonType with the evaluation star total and voice clip, and exposes timeline,
 * music, routing and finish-advert use cases through the interfaces it implements. A private
 * subject relays a show-stars signal from whoever calls ShowStars to subscribers of
 * OnShowStarsAsObservable. Replay transitions to the Menu scene and Finish to the Title scene. The
 * factory assigns every use case and then calls Initialize, so the subject exists before either
 * star method can be used.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using static JalsaTia.SolnoNex.Domain.Enumerates.TimelineName;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Domain.UseCase;
using System;
using System.Linq;
using UniRx;
using UnityEngine;
using MunchEntity = JalsaTia.SolnoNex.Data.Entity.TimelineEntity.Munch;

namespace JalsaTia.SolnoNex.Presentation.Presenter
{
	public class MunchPresenter :
		ITimelinePresenter<Munch, MunchEntity>,
		IMusicPresenter<MusicName>,
		IFinishAdvertiseLoadablePresenter,
		IParentalGateControllablePresenter
	{
		private OrderUseCase OrderUseCase { get; set; }
		private LorvoraUseCase LorvoraUseCase { get; set; }
		private FruitUseCase FruitUseCase { get; set; }
		private FamilyUseCase FamilyUseCase { get; set; }
		private EvaluationUseCase EvaluationUseCase { get; set; }
		private IGenericUseCase<LorvoraFlakeFillingImageEntityList> LorvoraFlakeFillingImageUseCase { get; set; }
		public ITimelineUseCase<Munch, MunchEntity> TimelineUseCase { get; private set; }
		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
		public IRoutingUseCase RoutingUseCase { get; private set; }
		private TransitionUseCase TransitionUseCase { get; set; }
		public IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }

		/// <summary>
		/// Created only in Initialize; calling ShowStars or OnShowStarsAsObservable before that
		/// would dereference null.
		/// </summary>
		private Subject<Unit> OnShowStars { get; set; }

		private void Initialize()
		{
			OnShowStars = new Subject<Unit>();
		}

		public IOrderModel GetOrderModel(PersonType personType)
		{
			return OrderUseCase.GetOrderModel(personType);
		}

		public IPersonModel GetPersonModel(PersonType personType)
		{
			return FamilyUseCase.GetPersonModel(personType);
		}

		public ILorvoraModel GetLorvoraModel(PersonType personType)
		{
			// Depends on an order already existing for this person, since the Lorvora type is read
			// from that order.
			return LorvoraUseCase.GetLorvoraModel(GetOrderModel(personType).LorvoraType);
		}

		public IFruitModel GetFruitModel(PersonType personType, FruitIndex fruitIndex)
		{
			// Looks up the order in the full order map, not through GetOrderModel, then resolves
			// the fruit type stored at fruitIndex.
			return FruitUseCase.GetFruitModel(OrderUseCase.GetOrderModelMap()[personType].FruitTypeMap[fruitIndex]);
		}

		public Sprite GetFlakeSprite(FlakeType flakeType, FillAmount fillAmount)
		{
			// First throws InvalidOperationException when the flake type or the fill amount has no
			// entry.
			return LorvoraFlakeFillingImageUseCase.GetEntity().List
				.First(x => x.Key == flakeType).Value.List
				.First(x => x.Key == fillAmount).Value;
		}

		public int GetStarSummary()
		{
			return EvaluationUseCase.GetResultSummary();
		}

		public AudioClip GetResultVoice()
		{
			return EvaluationUseCase.GetResultVoice();
		}

		public  void ShowStars()
		{
			// A Subject keeps no history, so only observers already subscribed receive this
			// signal.
			OnShowStars.OnNext(Unit.Default);
		}

		public IObservable<Unit> OnShowStarsAsObservable()
		{
			// AsObservable hides the subject, so subscribers can only listen and cannot push
			// values.
			return OnShowStars.AsObservable();
		}

		public void OnButtonReplayClick()
		{
			// Replay leaves for the Menu scene rather than reloading this one.
			TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
		}

		public void OnButtonFinishClick()
		{
			TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
		}

		public class Factory : DefaultPresenterFactory<MunchPresenter>
		{
			protected override void Initialize(MunchPresenter instance)
			{
				base.Initialize(instance);

				instance.LorvoraUseCase = new LorvoraUseCase.Factory().Create();
				instance.OrderUseCase = new OrderUseCase.Factory().Create();
				instance.FruitUseCase = new FruitUseCase.Factory().Create();
				instance.FamilyUseCase = new FamilyUseCase.Factory().Create();
				instance.EvaluationUseCase = new EvaluationUseCase.Factory().Create(); 
				instance.LorvoraFlakeFillingImageUseCase = new GenericUseCase<LorvoraFlakeFillingImageEntityList>.Factory().Create();
				instance.TimelineUseCase = new CAFU.Timeline.Domain.UseCase.TimelineUseCase<Munch, MunchEntity>.Factory().Create();
				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
				instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
				instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();

				instance.Initialize();
			}
		}
	}
}
