#region Namespace
using CAFU.Core.Domain.Model;
using UnityEngine;

#endregion

namespace CAFU.DragDrop.Domain.Model
{
    /// <summary>
    /// ドラッグされるモデル
    /// </summary>
    public interface IDragModel : IModel
    {
        /// <summary>
        /// ドラッグするモデルのIDを取得する
        /// </summary>
        int Id { get; }

        /// <summary>
        /// モデルを持つオブジェクトのCollider2Dを取得する
        /// </summary>
        Collider2D Collider2D { get;  }
    }
}
