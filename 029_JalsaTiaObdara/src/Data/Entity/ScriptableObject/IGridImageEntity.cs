/*
 * Data contract giving the sprites for a grid in its enabled and disabled states.
 */
using CAFU.Core.Data.Entity;
using JalsaTia.Obdara.Application.Enumerate.StackStirFryVegetableBento;
using UnityEngine;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    public interface IGridImageEntity : IEntity
    {
        #region property
        Sprite EnabledSprite { get; }
        Sprite DisabledSprite { get; }
        #endregion
    }
}
