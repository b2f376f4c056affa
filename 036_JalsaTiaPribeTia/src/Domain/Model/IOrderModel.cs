/*
 * Model contract for one order: an index, its udon and its side menus, plus observable state and
 * judge values that subscribers can watch and callers can replace.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using JalsaTia.PribeTia.Application.Enumerate;
using UniRx;
using UnityEngine;

namespace JalsaTia.PribeTia.Domain.Model
{
    public interface IOrderModel : IModel
    {
        int OrderIndex { get; }

        ReactiveProperty<OrderState> OrderState { get; set; }
        UdonName OrderUdon { get; }
        List<SideMenu> OrderSideMenu { get; }

        ReactiveProperty<bool> OrderJudge { get; set; }
    }
}
