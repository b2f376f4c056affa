/*
 * Keeps one music AudioSource alive across scene loads, so every music use case plays through the
 * same source.
 */
using UnityEngine;

namespace CAFU.Music.Domain.Component
{
    /// <summary>The AudioSource that plays music, on a "MusicPlayer" object that outlives scene changes.</summary>
    [RequireComponent(typeof(AudioSource))]
    public class MusicPlayer : MonoBehaviour
    {
        public const string ObjectName = "MusicPlayer";

        public AudioSource AudioSource => GetComponent<AudioSource>();

        public static MusicPlayer GetOrCreate()
        {
            // This reuses whichever MusicPlayer is already in the loaded scenes; a new one is
            // built only when none is found.
            var player = FindObjectOfType<MusicPlayer>();
            if (player == null)
            {
                var gameObject = new GameObject(ObjectName);
                gameObject.AddComponent<AudioSource>();
                player = gameObject.AddComponent<MusicPlayer>();
                // This keeps the object through scene loads, so later calls find it again.
                DontDestroyOnLoad(gameObject);
            }

            return player;
        }
    }
}
