/*
 * Plays one AudioSource picked at random from a list passed in by the caller.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using JalsaTia.Torvivan.Domain.Enumerates;

namespace JalsaTia.Torvivan.Presentation.Presenter.Common
{
    public static class IRandomSePlayableExtension
    {
        public static void Play(this IRandomSePlayable presenter, List<AudioSource> sounds)
        {
            var count = sounds.Count;
            // The integer overload of Range excludes its maximum, so a list of 3 yields an index
            // of 0, 1 or 2. An empty list gives Range(0, 0), which returns 0.
            var index = UnityEngine.Random.Range(0, count);
            // When the list is empty, index 0 has no element, so this returns null.
            var sound = sounds.ElementAtOrDefault(index);

            // A Unity object counts as false when it is null or has been destroyed, and in that
            // case nothing plays.
            if (sound)
            {
                sound.Play();
            }
        }
    }
}
