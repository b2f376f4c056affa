// Stand-in for Unity's UnityEngine.Tilemaps.TileBase.
namespace UnityEngine.Tilemaps
{
    public abstract class TileBase : ScriptableObject
    {
        public virtual void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData) { }
    }
}
