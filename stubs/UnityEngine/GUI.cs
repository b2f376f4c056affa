// Stand-in for Unity's UnityEngine.GUI: immediate-mode drawing, of which nothing is drawn here.
namespace UnityEngine
{
    public static class GUI
    {
        public static Color contentColor { get; set; } = Color.white;

        public static void Box(Rect position, string text) { }
    }
}
