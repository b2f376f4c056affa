/*
 * Read-only pairing of a dosing schedule with the sprite that displays it.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Domain.Model
{
	public interface IDosageModel : IModel
    {
        DosageType DosageType { get; }
        Sprite DosageImage{ get; }
	}
}
