/*
 * Layout data for a special bento food: its GridType, an integer grid size, an image size, and
 * separate pivots for set and trace images.
 */
using CAFU.Core.Data.Entity;
using static JalsaTia.Obdara.Application.Enumerate.StackSpecialBento;
using UnityEngine;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    public interface IFoodInformationEntity : IEntity
    {
        #region property
        GridType GridType { get; }
        Vector2Int GridSize { get; }
        Vector2 ImageSize { get; }
        Vector2 SetImagePivot { get; }
        Vector2 TraceImagePivot { get; }
        #endregion
    }
}
