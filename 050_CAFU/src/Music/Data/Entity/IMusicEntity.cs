/*
 * Pairs a key with the clip a music data store returns for it.
 */
using UnityEngine;

namespace CAFU.Music.Data.Entity
{
    public interface IMusicEntity<TEnum>
    {
        TEnum Key { get; }

        AudioClip AudioClip { get; }
    }
}
