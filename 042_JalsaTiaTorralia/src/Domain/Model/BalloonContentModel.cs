/*
 * An immutable domain model that carries only an item count, set once in the constructor and
 * exposed through a getter-only property to users of IBalloonContentModel.
 */
using CAFU.Core.Domain.Model;

namespace JalsaTia.Torralia.Domain.Model
{
    /// <summary>
    ///     風船中身モデル
    /// </summary>
    public class BalloonContentModel : IBalloonContentModel
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        public BalloonContentModel(int itemCount)
        {
            ItemCount = itemCount;
        }

        public int ItemCount { get; }
    }
}
