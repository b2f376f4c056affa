/*
 * Contract for one dish: its shape, prefab, sprite, a Wrapped flag and a Wrap action.
 */
using JalsaTia.Galrodex.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Galrodex.Domain.Model
{
    public interface IDishModel : CAFU.Core.Domain.Model.IModel
	{
        DishType DishType { get; }
        GameObject Prefab { get; }
        Sprite Sprite { get; }
        bool Wrapped { get; }

        void Wrap();
    }
}
