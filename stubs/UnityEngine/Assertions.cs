// Stand-in for Unity's UnityEngine.Assertions.Assert: files import its namespace and call nothing of it
// (an empty namespace would not reach the game assembly from this one).
namespace UnityEngine.Assertions
{
    public static class Assert
    {
    }
}
