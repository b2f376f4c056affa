// Stand-in for Unity's UnityEngine.AudioClip and AudioType: a clip carries its name and length.
namespace UnityEngine
{
    public enum AudioType { UNKNOWN = 0, MPEG = 13 }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }
}
