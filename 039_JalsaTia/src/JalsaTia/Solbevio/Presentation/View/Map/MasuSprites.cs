/*
 * Asset holding sprites indexed by the int value of MasuIconType; GetSprites returns null, not an
 * exception, when that value is past the end of the array.
 */
using JalsaTia.Solbevio.Application.Enumerates;
using UnityEngine;

namespace JalsaTia.Solbevio.Presentation.View.Map
{
    [CreateAssetMenu(fileName = "MasuSprites", menuName = "ScriptableObject/MasuSprites")]
    public class MasuSprites : ScriptableObject
    {
        public Sprite[] Sprites;

        public Sprite GetSprites(MasuIconType iconType)
        {
            int index = (int) iconType;
            // With three sprites, an icon value of 3 fails this check and yields null.
            if (index < Sprites.Length)
            {
                return Sprites[index];
            }
            return null;
        }
    }
}
