/*
 * Read-only data for one fruit: its type plus four sprites for the order, the drop-fruit button,
 * the dropped piece and eating.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Domain.Enumerates;
using UnityEngine;
using UniRx;

namespace JalsaTia.SolnoNex.Domain.Model
{
    public interface IFruitModel : IModel
    {
		FruitType FruitType { get; }

		Sprite OrderImage { get; }

		Sprite DropFruitButtonImage { get; }

		Sprite DropFruitDropImage { get; }

		Sprite EatingImage { get; }
    }
}
