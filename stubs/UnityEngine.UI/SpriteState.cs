// Stand-in for Unity's UnityEngine.UI.SpriteState.
namespace UnityEngine.UI
{
    public struct SpriteState
    {
        public Sprite disabledSprite { get; set; }
    }
}
