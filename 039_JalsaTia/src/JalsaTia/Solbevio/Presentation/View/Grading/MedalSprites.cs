/*
 * Asset holding medal sprites looked up by a 1-based rank.
 */
using UnityEngine;

namespace JalsaTia.Solbevio.Presentation.View.Grading
{
    [CreateAssetMenu(fileName = "MedalSprites", menuName = "ScriptableObject/Medal")]
    public class MedalSprites : ScriptableObject
    {
        public Sprite[] Medal;

        public Sprite GetSprite(int rank)
        {
            // Rank 1 gives Medal[0] and rank 3 gives Medal[2]; rank 0 or a rank above Medal.Length
            // throws IndexOutOfRangeException.
            return Medal[rank - 1];
        }
    }
}
