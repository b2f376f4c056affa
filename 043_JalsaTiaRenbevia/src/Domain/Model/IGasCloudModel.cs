/*
 * Declares a model pairing a gas cloud type with sprites for its right-facing and left-facing
 * images.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Renbevia.Application.Enumerates;
using UnityEngine;

namespace JalsaTia.Renbevia.Domain.Model
{
	public interface IGasCloudModel : IModel
	{
		GasCloudType GasCloudType { get; }
		Sprite DirectionRightImage { get; }
		Sprite DirectionLeftImage { get; }
	}
}
