/*
 * Serves the finish screen: it answers per-person lookups for an order, its Lorvora model, each
 * chosen fruit and the flake fill sprites, and moves to the Munch scene when the done button is
 * pressed. Every per-person lookup starts from OrderUseCase, so the order for a PersonType must
 * exist before the Lorvora or fruit getters are called. The factory assigns all six use cases;
 * nothing else in the class sets them.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Domain.UseCase;
using System.Linq;
using UnityEngine;

namespace JalsaTia.SolnoNex.Presentation.Presenter
{
	public class FinishPresenter :
		IMusicPresenter<MusicName>
	{
		private OrderUseCase OrderUseCase { get; set; }
		private LorvoraUseCase LorvoraUseCase { get; set; }
		private FruitUseCase FruitUseCase { get; set; }
		private TransitionUseCase TransitionUseCase { get; set; }
		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
		private IGenericUseCase<LorvoraFlakeFillingImageEntityList> LorvoraFlakeFillingImageUseCase { get; set; }

		public IOrderModel GetOrderModel(PersonType personType)
		{
			return OrderUseCase.GetOrderModel(personType);
		}

		public ILorvoraModel GetLorvoraModel(PersonType personType)
		{
			// Resolves the person's order first, then looks up the cereal by that order's
			// LorvoraType.
			return LorvoraUseCase.GetLorvoraModel(GetOrderModel(personType).LorvoraType);
		}

		public IFruitModel GetFruitModel(PersonType personType, FruitIndex fruitIndex)
		{
			// Reads the person's order straight from the order map rather than through
			// GetOrderModel, then takes the fruit type stored at fruitIndex and resolves it to a
			// fruit model.
			return FruitUseCase.GetFruitModel(OrderUseCase.GetOrderModelMap()[personType].FruitTypeMap[fruitIndex]);
		}
 /// <summary>
 /// Two-level search: first the entry whose key is flakeType, then inside it the entry whose key is
 /// fillAmount; Enumerable.First throws InvalidOperationException if either key is absent.
 /// </summary>
 public Sprite GetFlakeSprite(FlakeType flakeType, FillAmount fillAmount)
		{
			return LorvoraFlakeFillingImageUseCase.GetEntity().List
				.First(x => x.Key == flakeType).Value.List
				.First(x => x.Key == fillAmount).Value;
		}

		public void OnClickButtonDone()
		{
			TransitionUseCase.Transition(SceneName.Munch.GetFullQualifiedSceneName());
		}

		public class Factory : DefaultPresenterFactory<FinishPresenter>
		{
			protected override void Initialize(FinishPresenter instance)
			{
				base.Initialize(instance);

				instance.LorvoraUseCase = new LorvoraUseCase.Factory().Create();
				instance.OrderUseCase = new OrderUseCase.Factory().Create();
				instance.FruitUseCase = new FruitUseCase.Factory().Create();
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create(); 
				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
				instance.LorvoraFlakeFillingImageUseCase = new GenericUseCase<LorvoraFlakeFillingImageEntityList>.Factory().Create();
			}
		}
	}
}
