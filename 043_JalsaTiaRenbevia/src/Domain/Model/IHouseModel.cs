/*
 * Declares a model describing a house by its area index and type, with hollow and correct sprites.
 */
using JalsaTia.Renbevia.Application.Enumerates;
using UnityEngine;
using CAFU.Core.Domain.Model;

namespace JalsaTia.Renbevia.Domain.Model
{
	public interface IHouseModel : IModel
	{
		int IndexArea { get; }
		HouseType HouseType { get; }
		Sprite HouseHollowImage { get; }
		Sprite HouseCorrectImage { get; }
	}
}
