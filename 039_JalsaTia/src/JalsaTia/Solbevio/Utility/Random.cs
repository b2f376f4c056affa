/*
 * Implements IRandom with Unity's random generator, shared through the Default instance.
 */
namespace JalsaTia.Solbevio.Utility
{
    public class Random : IRandom
    {
        public static readonly IRandom Default = new Random();

        public int Range(int min, int max)
        {
            // Unity's integer overload excludes max, so Range(1, 7) yields 1 to 6.
            return UnityEngine.Random.Range(min, max);
        }
    }
}
