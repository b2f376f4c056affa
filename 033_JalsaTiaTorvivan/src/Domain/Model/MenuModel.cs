/*
 * Holds the game type chosen in the menu, which defaults to JumpCircle until it is set.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Torvivan.Domain.Enumerates.Menu;

namespace JalsaTia.Torvivan.Domain.Model
{
    public class MenuModel : IMenuModel
    {
        public MenuModel()
        {
            this.SelectedGameType = GameType.JumpCircle;
        }

        public GameType SelectedGameType { get; set; }
    }
}
