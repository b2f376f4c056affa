using UnityEngine;

namespace JalsaTia.Norterel.Presentation.Prototype.View.Common
{
    /// <summary>
    /// ポイント加算オブジェクト
    /// </summary>
    public class PointReceiveObject : MonoBehaviour
    {
    }
}
