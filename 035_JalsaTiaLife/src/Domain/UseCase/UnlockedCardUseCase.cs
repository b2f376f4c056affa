/*
 * Holds one card value that callers set and read. It starts at UNLOCKED_CARD_NONE (-1).
 */
using CAFU.Core.Domain.UseCase;

namespace JalsaTia.Life.Domain.UseCase
{
    public partial class UnlockedCardUseCase : IUnlockedCardUseCase
    {
        #region Variable

        /// <summary>
        /// The sentinel stored when no card has been unlocked.
        /// </summary>
        public const int UNLOCKED_CARD_NONE = -1;

        #endregion

        #region Property

        public int UnlockedCard { get; set; } = UNLOCKED_CARD_NONE;

        #endregion

        #region Function

        private void Initialize() {
        }

        #endregion
    }
}
