using UnityEngine;

namespace ZennoVik.Assemblies.Components
{
    // A sound resource prefab: its clip and how many plays of it are running.
    public class AudioItem : MonoBehaviour
    {
        public AudioClip audioClip;
        public bool isPlaying { get; set; }
        public int counterParallelPlay { get; set; }
    }
}
