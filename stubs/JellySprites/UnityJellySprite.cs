// Stand-in for the JellySprites asset's UnityJellySprite: a JellySprite drawn from a Sprite.
using UnityEngine;

public class UnityJellySprite : JellySprite
{
    public Sprite m_Sprite;
    // The asset caches one material per sprite; the stand-in draws nothing and keeps none.
    public static void ClearMaterials() { }
}
