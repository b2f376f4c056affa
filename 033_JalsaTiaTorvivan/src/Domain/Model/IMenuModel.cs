/*
 * Model contract that holds the game type currently selected in the menu.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Torvivan.Domain.Enumerates.Menu;

namespace JalsaTia.Torvivan.Domain.Model
{
    public interface IMenuModel : IModel
    {
        GameType SelectedGameType { get; set; }
    }
}
