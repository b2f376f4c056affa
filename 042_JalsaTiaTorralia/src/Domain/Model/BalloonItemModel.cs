/*
 * An immutable model for one balloon item that records whether it is correct, its number and its
 * content type. All three are set once in the constructor and never change.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Torralia.Application.Enumerate;

namespace JalsaTia.Torralia.Domain.Model
{
    /// <summary>
    ///     文字風船アイテムモデル
    /// </summary>
    public class BalloonItemModel : IBalloonItemModel
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        public BalloonItemModel(bool correct, int number, BalloonContentType balloonContentType)
        {
            // The arguments are stored without validation, and the balloonContentType parameter
            // becomes ContentType.
            Correct = correct;
            Number = number;
            ContentType = balloonContentType;
        }

        public bool Correct { get; }

        public int Number { get; }

        public BalloonContentType ContentType { get; }
    }
}
