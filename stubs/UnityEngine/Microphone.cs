// Stand-in for Unity's UnityEngine.Microphone: no device; Start hands back a silent clip of the
// asked length and the recording state is kept until End.
namespace UnityEngine
{
    public static class Microphone
    {
        public static string[] devices { get; set; } = new string[0];
        public static void GetDeviceCaps(string deviceName, out int minFreq, out int maxFreq) { minFreq = 0; maxFreq = 0; }
        public static bool IsRecording(string deviceName) => recording;

        private static bool recording;

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            recording = true;
            return AudioClip.Create(deviceName ?? "Microphone", lengthSec * frequency, 1, frequency, false);
        }

        public static void End(string deviceName) => recording = false;
    }
}
