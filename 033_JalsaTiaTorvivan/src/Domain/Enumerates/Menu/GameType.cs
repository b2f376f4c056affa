/*
 * Games that can be selected from the menu, held in IMenuModel.SelectedGameType.
 */
namespace JalsaTia.Torvivan.Domain.Enumerates.Menu
{
    public enum GameType
    {
        JumpCircle,
        Silhouette,
        KickShoe
    }
}
