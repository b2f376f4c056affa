/*
 * Keeps the customer orders and the order events of the udon game. CreateOrder appends
 * OrderModels, each with a random udon and one or two random side menus, to a ReactiveCollection
 * whose additions are exposed as a stream. UpdateOrder changes an order's reactive state; a move
 * to Start makes that order the one CheckOrderUdon judges. Indexes are list positions that must
 * already exist, or the collection indexer throws.
 */
namespace JalsaTia.PribeTia.Domain.UseCase
{
	using System;
	using System.Linq;
	using System.Collections.Generic;
	using UnityEngine;
	using UniRx;
	using ExtraLinq;
	using CAFU.Core.Domain.Model;
	using CAFU.Core.Domain.UseCase;
	using CAFU.Core.Utility;
	using JalsaTia.PribeTia.Application.Enumerate;
	using JalsaTia.PribeTia.Domain.Model;

	public class OrderUseCase : IUseCase
	{
		#region Field
		/// <summary>
		/// Number of the newest order and the default index for GetOrderSideMenu.
		/// </summary>
		private Int32 orderIndex = 0;
		/// <summary>
		/// Order last moved to OrderState.Start. It is the default for GetOrderUdon and the order
		/// that CheckOrderUdon judges.
		/// </summary>
		private int orderUdonIndex;
		#endregion

		#region Property
		
		private ReactiveCollection<IOrderModel> OnOrderModels { get; set; }
		private Subject<UdonType> OnOrderUdonType { get; set; }
		private Subject<UdonSize> OnOrderUdonSize { get; set; }
		private Subject<Unit> OnStopZoomIcon { get; set; }
		private Subject<UdonSize> OnOrderUdonGetStart { get; set; }
		private Subject<UdonSize> OnOrderUdonGetEnd { get; set; }

		#endregion

		#region Method

		public OrderUseCase()
		{

		}

		public void CreateOrder()
		{
			// The first call adds two orders: with orderIndex 0, order 0 is added, the index
			// becomes 1, and order 1 follows. Each later call adds one.
			if(orderIndex == 0) { AddOrderModel(orderIndex); }

			orderIndex++;
			AddOrderModel(orderIndex);
		}

		private void AddOrderModel(int index)
		{
			var model = new OrderModel(orderIndex, OrderState.Wait, this.CreateOrderUdon(), this.CreateOrderSideMenu(),false);

			this.OnOrderModels.Add(model);
		}

		public IObservable<IOrderModel> OnAddOrderModelAsObservable()
		{
			return this.OnOrderModels.ObserveAdd().Select(x=>x.Value).AsObservable();
		}

		public void UpdateOrder(int index , OrderState state)
		{
			if(state == OrderState.Start){
				orderUdonIndex = index;
			}
			this.OnOrderModels[index].OrderState.Value = state;
		}

		public IObservable<OrderState> OnOrderStateAsObservable(int index, OrderState state)
		{
			// A ReactiveProperty sends its current value to each new subscriber, so an order
			// already in this state emits at once.
			return this.OnOrderModels[index].OrderState.Where(a => a == state).AsObservable();
		}

		public IObservable<IList<OrderState>> OnOrderMoveAsObservable(int index, OrderState beforeTarget, OrderState currentTarget)
		{
			// Zip pairs the n-th match of order index-1 with the n-th match of order index, so it
			// emits once both have reached their targets. The index must be at least 1.
			return Observable.Zip(
					this.OnOrderStateAsObservable(index - 1, beforeTarget),
					this.OnOrderStateAsObservable(index, currentTarget)
				).AsObservable();
		}
		
		private UdonName CreateOrderUdon()
		{

			// Takes the first value of a shuffled list of every UdonName.
			return ((UdonName[])Enum.GetValues(typeof(UdonName))).Cast<UdonName>()
				.Shuffle().ToList()[0];
		}

		public UdonName GetOrderUdon(int index = -1){
			if(index == -1){
				index = orderUdonIndex;
			}
			return this.OnOrderModels[index].OrderUdon;
		}

		public void PushOrderUdonType(UdonType udonType)
		{
			this.OnOrderUdonType.OnNext(udonType);
		}

		public IObservable<UdonType> OnPushOrderUdonTypeAsObservable()
		{
			return OnOrderUdonType.AsObservable();
		}

		public void PushOrderUdonSize(UdonSize udonSize)
		{
			this.OnOrderUdonSize.OnNext(udonSize);
		}

		public IObservable<UdonSize> OnPushOrderUdonSizeAsObservable()
		{
			return OnOrderUdonSize.AsObservable();
		}

		public void PushStopZoomIcon()
		{
			this.OnStopZoomIcon.OnNext(Unit.Default);
		}

		public IObservable<Unit> OnStopZoomIconAsObservable()
		{
			return OnStopZoomIcon.AsObservable();
		}

		public void CheckOrderUdon(UdonName draggabledTarget, bool isColdKamaage)
		{
			if(this.OnOrderModels[orderUdonIndex].OrderJudge.Value)
			{
				return;
			}

			// A cold kamaage drop is judged wrong whatever the target. Forced notification lets
			// each wrong drop emit false again, while an order already judged correct is skipped
			// above.
			if (isColdKamaage)
			{
				this.OnOrderModels[orderUdonIndex].OrderJudge.SetValueAndForceNotify(false);
				return;
			}
			if(this.GetOrderUdon() == draggabledTarget)
			{
				this.OnOrderModels[orderUdonIndex].OrderJudge.SetValueAndForceNotify(true);
			}
			else
			{
				this.OnOrderModels[orderUdonIndex].OrderJudge.SetValueAndForceNotify(false);
			}
		}

		public IObservable<bool> OnOrderJudgeAsObservable(int index)
		{
			return this.OnOrderModels[index].OrderJudge.AsObservable();
		}

		public IObservable<Unit> OnOrderUdonCreateAsObservable(int index)
		{
			// Emits when the order reaches UdonOrderStart and has been judged correct, pairing
			// those two events one to one.
			return Observable.Zip(
					this.OnOrderStateAsObservable(index, OrderState.UdonOrderStart).AsUnitObservable(),
					this.OnOrderJudgeAsObservable(index).Where(a=>a==true).AsUnitObservable()
				).AsUnitObservable();
		}

		public void PushOrderUdonGetStart(UdonSize udonSize)
		{
			OnOrderUdonGetStart.OnNext(udonSize);
		}

		public void PushOrderUdonGetEnd(UdonSize udonSize)
		{
			OnOrderUdonGetEnd.OnNext(udonSize);
		}

		public IObservable<UdonSize> OnPushOrderUdonGetStartAsObserbavle()
		{
			return OnOrderUdonGetStart.AsObservable();
		}

		public IObservable<UdonSize> OnPushOrderUdonGetEndAsObserbavle()
		{
			return OnOrderUdonGetEnd.AsObservable();
		}

		private List<SideMenu> CreateOrderSideMenu()
		{
			int index = 1;
			// Random.value lies between 0 and 1, so about 65 percent of orders get two side menus
			// and the rest get one.
			if(UnityEngine.Random.value > 0.35f) { index = 2; }

			// Picks that many distinct side menus and sorts them by enum value.
			var menus = ((SideMenu[])Enum.GetValues(typeof(SideMenu))).Cast<SideMenu>().Shuffle().Take(index)
				.OrderBy(a => a).ToList();

			return menus;
		}

		public List<SideMenu> GetOrderSideMenu(int index = -1)
		{
			if(index == -1){index = orderIndex;}
			return this.OnOrderModels[index].OrderSideMenu;
		}
		private void Initialize()
		{
			
		}

		public class Factory : DefaultUseCaseFactory<OrderUseCase>
		{
			protected override void Initialize(OrderUseCase instance)
			{
				base.Initialize(instance);

				instance.OnOrderModels = new ReactiveCollection<IOrderModel>();
				instance.OnOrderUdonType = new Subject<UdonType>();
				instance.OnOrderUdonSize = new Subject<UdonSize>();
				instance.OnStopZoomIcon = new Subject<Unit>();
				instance.OnOrderUdonGetStart = new Subject<UdonSize>();
				instance.OnOrderUdonGetEnd = new Subject<UdonSize>();
				instance.Initialize();
			}
		}
		#endregion
	}
}
