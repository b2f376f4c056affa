/*
 * Chooses the save key for a fly distance. PlayerType.Computer gets the computer key, and every
 * other player type gets the human key.
 */
using JalsaTia.Torvivan.Domain.Constants;
using JalsaTia.Torvivan.Domain.Enumerates.KickShoe;

namespace JalsaTia.Torvivan.Presentation.Presenter.Common
{
    public static class IDistanceKvsAccessibleExtension
    {
        public static string GetDistanceSaveKey(this IDistanceKvsAccessible presenter, PlayerType type)
        {
            return type == PlayerType.Computer ? Constants.FLY_DISTANCE_SAVE_KEY_COM : Constants.FLY_DISTANCE_SAVE_KEY_HUMAN;
        }
    }
}
