// Stand-in for Unity's UnityEngine.Tilemaps.Tilemap: keeps a tile per cell.
using System.Collections.Generic;

namespace UnityEngine.Tilemaps
{
    public class Tilemap : Component
    {
        private Dictionary<Vector3Int, TileBase> tiles = new Dictionary<Vector3Int, TileBase>();

        public T GetTile<T>(Vector3Int position) where T : TileBase => tiles.TryGetValue(position, out var tile) ? tile as T : null;
    }
}
