/*
 * Contract for a dish collection that can be appended to, looked up by DishType, and counted
 * through Num.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JalsaTia.Galrodex.Domain.Model
{
	public interface IDishesModel : CAFU.Core.Domain.Model.IModel
	{
        IList<IDishModel> DishModels { get; }
        void AddDishModel(IDishModel dishModel);
        IDishModel GetDishModel(Enumerates.DishType dishType);
        int Num { get; }
	}
}
