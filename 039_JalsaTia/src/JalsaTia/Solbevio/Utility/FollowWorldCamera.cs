/*
 * Moves this camera each frame to the X and Y of a referenced world camera while keeping its own
 * Z.
 */
#region Namespace
using UnityEngine;
#endregion

namespace JalsaTia.Solbevio.Utility
{
    /// <summary>
    /// ワールドカメラのXY座標に追従する
    /// </summary>
    [RequireComponent(typeof(Camera))]
    public class FollowWorldCamera : MonoBehaviour
    {
        /// <summary>
        /// Assigned in the inspector; LateUpdate reads it every frame without a null check.
        /// </summary>
        [SerializeField]
        private Transform worldCameraTrans;

        private Transform WorldCameraTrans
        {
            get { return worldCameraTrans; }
        }

        /// <summary>
        /// LateUpdate runs after every Update, so the world camera's move for this frame is already
        /// applied when copied.
        /// </summary>
        private void LateUpdate()
        {
            transform.position = new Vector3(WorldCameraTrans.position.x, WorldCameraTrans.position.y, transform.position.z);
        }
    }
}
