/*
 * A tile asset that draws a fixed sprite and carries an ObstacleType, both set in the inspector.
 * GetObstacleType lets code read a placed tile's obstacle kind.
 */
using System;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;
using UnityEngine;
using UnityEngine.Tilemaps;

namespace JalsaTia.Torvivan.Domain.Component
{
    /// <summary>
    /// ジャンプサークルタイルのベース
    /// </summary>
    [Serializable]
    [CreateAssetMenu]
    public class JumpCircleTileWithObstacleType : TileBase
    {
        [SerializeField]
        private Sprite sprite;

        private Sprite Sprite => sprite;
        
        [SerializeField]
        private ObstacleType obstacleType;

        private ObstacleType ObstacleType => obstacleType;


        public override void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            tileData.sprite = Sprite;
            // LockTransform stops the tilemap from changing this tile's transform.
            tileData.flags = TileFlags.LockTransform;
        }

        public ObstacleType GetObstacleType() => ObstacleType;
    }
}
