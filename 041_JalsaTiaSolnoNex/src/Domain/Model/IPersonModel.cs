/*
 * Read-only visuals for one person, keyed by PersonType: an order prefab, three icon sprites and a
 * cloth color.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Domain.Enumerates;
using UnityEngine;
using UniRx;

namespace JalsaTia.SolnoNex.Domain.Model
{
    public interface IPersonModel : IModel
    {
		PersonType PersonType { get; }

		GameObject OrderPrefab { get; }

		Sprite NormalIconImage { get; }

		Sprite AimIconImage { get; }

		Sprite BowlIconImage { get; }

		Color ClothColor { get; }
    }
}
