// Stand-in for Unity's UnityEngine.Audio.AudioMixer and AudioMixerGroup: a mixer asset whose groups are art, so a search finds one group of the name asked.
namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        public AudioMixerGroup[] FindMatchingGroups(string subPath) => new[] { new AudioMixerGroup { name = subPath } };
    }

    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer { get; } = new AudioMixer();
    }
}
