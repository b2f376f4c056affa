#region Namespace
using CAFU.Core.Domain.Model;
using UnityEngine;
#endregion

namespace CAFU.DragDrop.Domain.Model
{
    /// <summary>
    /// ドロップするモデル
    /// </summary>
    public interface IDropModel : IModel
    {
        /// <summary>
        /// drop対象のID
        /// </summary>
        int Id { get; }

        /// <summary>
        /// 対象のコリジョン
        /// </summary>
        Collider2D Collider2D { get; }
    }
}
