using UnityEngine;

namespace ZennoVik
{
    /// <summary>
    /// An object's position in the space of the current Root, so that pieces under different parents
    /// can be placed against each other.
    /// </summary>
    public static class GameObjectRootPositionExtension
    {
        public static Vector3 GetLocalPositionFromRoot(this GameObject gameObject)
        {
            return Assemblies.Core.Root.currentRoot.transform.InverseTransformPoint(gameObject.transform.position);
        }

        public static void SetLocalPositionFromRoot(this GameObject gameObject, Vector3 position)
        {
            gameObject.transform.position = Assemblies.Core.Root.currentRoot.transform.TransformPoint(position);
        }
    }
}
