/*
 * Entity contract that exposes a stage's Unity Tilemap and its two-dimensional integer size.
 */
using CAFU.Core.Data.Entity;
using UnityEngine;
using UnityEngine.Tilemaps;

namespace JalsaTia.Torvivan.Data.Entity
{
    public interface IStageEntity : IEntity
    {
        Tilemap Tilemap { get; }
        Vector2Int Size { get; }
    }
}
