/*
 * Moves its object by ConstantSpeed local units per second each frame, independent of frame rate.
 */
using UnityEngine;

namespace JalsaTia.Norterel.Presentation.Prototype.View.Common
{
    /// <summary>
    /// 定速移動コンポーネント
    /// </summary>
    public class ObjectConstantMove : MonoBehaviour
    {
        public Vector3 ConstantSpeed;

        void Update()
        {
            transform.localPosition += ConstantSpeed * Time.deltaTime;
        }
    }
}
