/*
 * Contract for one wrap round: its number, wrap and dish types, angular velocity, and a dish model
 * set through SetDishModel.
 */
using JalsaTia.Galrodex.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Galrodex.Domain.Model
{
    public interface IWrapRoundModel : CAFU.Core.Domain.Model.IModel
	{
        int Round { get; }
        WrapType WrapType { get; }
        DishType DishType { get; }
        IDishModel DishModel { get; }
        float AngularVelocity { get; }

        void SetDishModel(IDishModel dishModel);
    }
}
