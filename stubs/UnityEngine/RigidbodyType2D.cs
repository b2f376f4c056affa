// Stand-in for Unity's UnityEngine.RigidbodyType2D.
namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
}
