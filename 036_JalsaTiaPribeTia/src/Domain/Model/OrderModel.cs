/*
 * One customer order: its index, udon and side-menu list fixed at construction, plus reactive
 * selection state and judgement seeded from the constructor arguments.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using JalsaTia.PribeTia.Application.Enumerate;
using UniRx;

namespace JalsaTia.PribeTia.Domain.Model
{
	public class OrderModel : IOrderModel
	{
		public OrderModel(int orderIndex, OrderState orderState, UdonName orderUdon, List<SideMenu> orderSideMenu,bool orderJudge)
		{
			OrderIndex = orderIndex;
			// Both properties have setters. Replacing a whole property leaves subscribers on the
			// old instance, which then see no further changes.
			OrderState = new ReactiveProperty<OrderState>(orderState);
			OrderUdon = orderUdon;
			// The list is stored by reference and not copied, so later changes to the caller's
			// list show through this model.
			OrderSideMenu = orderSideMenu;
			OrderJudge = new ReactiveProperty<bool>(orderJudge);
		}
		/// <summary>
		/// 注文の番号
		/// </summary>
		public int OrderIndex { get; }
		/// <summary>
		/// 選択しているかどうか
		/// </summary>
		public ReactiveProperty<OrderState> OrderState { get; set; }
		/// <summary>
		/// 注文のうどん
		/// </summary>
		public UdonName OrderUdon { get; }
		/// <summary>
		/// 注文のサイドメニュー
		/// </summary>
		public List<SideMenu> OrderSideMenu { get; }
		/// <summary>
		/// 正解かどうか
		/// </summary>
		public ReactiveProperty<bool> OrderJudge { get; set; }
	}
}
