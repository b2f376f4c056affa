/*
 * Read-only pairing of a dosage form with the sprite that displays it.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Domain.Model
{
	public interface IDosageFormModel : IModel
    {
        DosageFormType DosageFormType { get; }
        Sprite DosageFormImage{ get; }
	}
}
