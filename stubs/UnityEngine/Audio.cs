// Stand-in for Unity's audio: AudioClip (a blank placeholder with a length), AudioSource (keeps what
// is set on it; isPlaying until the clip's length has passed in stand-in time), AudioListener.
namespace UnityEngine
{
    public enum AudioType { UNKNOWN = 0, ACC = 1, AIFF = 2, IT = 10, MOD = 12, MPEG = 13, OGGVORBIS = 14, S3M = 17, WAV = 20, XM = 21, XMA = 22, VAG = 23, AUDIOQUEUE = 24 }
    public enum AudioDataLoadState { Unloaded, Loading, Loaded, Failed }
    public enum AudioClipLoadType { DecompressOnLoad, CompressedInMemory, Streaming }

    public sealed class AudioClip : Object
    {
        private float[] samplesData = new float[0];
        public float length { get; private set; } = 1f;
        public int samples => samplesData.Length / System.Math.Max(1, channels);
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public AudioDataLoadState loadState => AudioDataLoadState.Loaded;
        public AudioClipLoadType loadType => AudioClipLoadType.DecompressOnLoad;
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, channels = channels, frequency = frequency, samplesData = new float[lengthSamples * channels], length = (float)lengthSamples / frequency };
        public bool GetData(float[] data, int offsetSamples) { System.Array.Copy(samplesData, offsetSamples * channels, data, 0, System.Math.Min(data.Length, samplesData.Length - offsetSamples * channels)); return true; }
        public bool SetData(float[] data, int offsetSamples) { System.Array.Copy(data, 0, samplesData, offsetSamples * channels, System.Math.Min(data.Length, samplesData.Length - offsetSamples * channels)); return true; }
    }

    public class AudioSource : Behaviour
    {
        private float startedAt = -1f;
        private bool paused;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public UnityEngine.Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public int priority { get; set; } = 128;
        public float time { get => startedAt < 0 ? 0f : Time.time - startedAt; set => startedAt = Time.time - value; }
        /// <summary>
        /// pitch is not taken into account, so a clip counts as playing for its length at any
        /// pitch.
        /// </summary>
        public bool isPlaying => startedAt >= 0 && !paused && clip != null && (loop || Time.time - startedAt < clip.length);
        public void Play() { startedAt = Time.time; paused = false; Debug.Log($"AudioSource.Play: {clip?.name}"); }
        /// <summary>
        /// The delay is ignored and play starts at once; Unity waits that many samples at 44.1 kHz.
        /// </summary>
        public void Play(ulong delay) => Play();
        public void PlayDelayed(float delay) { startedAt = Time.time + delay; paused = false; }
        public void Stop() { startedAt = -1f; paused = false; }
        public void Pause() => paused = true;
        public void UnPause() => paused = false;
        public void PlayOneShot(AudioClip c) => PlayOneShot(c, 1f);
        /// <summary>
        /// This only logs the clip's name; volumeScale is ignored.
        /// </summary>
        public void PlayOneShot(AudioClip c, float volumeScale) => Debug.Log($"AudioSource.PlayOneShot: {c?.name}");
        public static void PlayClipAtPoint(AudioClip c, Vector3 position) => Debug.Log($"AudioSource.PlayClipAtPoint: {c?.name}");
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
