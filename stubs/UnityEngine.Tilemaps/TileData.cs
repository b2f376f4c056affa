// Stand-in for Unity's UnityEngine.Tilemaps.TileData, ITilemap and TileFlags.
namespace UnityEngine.Tilemaps
{
    /// <summary>
    /// Unity's TileData also has color, transform, gameObject and colliderType.
    /// </summary>
    public struct TileData
    {
        public Sprite sprite;
        public TileFlags flags;
    }

    public class ITilemap { }

    [System.Flags]
    public enum TileFlags { None = 0, LockColor = 1, LockTransform = 2, InstantiateGameObjectRuntimeOnly = 4, LockAll = 3 }
}
