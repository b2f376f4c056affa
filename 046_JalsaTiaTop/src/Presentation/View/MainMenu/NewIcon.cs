/*
 * Marker view with no behavior of its own beyond implementing IView.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using JalsaTia.Top.Presentation.View.MainMenu;

namespace JalsaTia.Top.Presentation.View.MainMenu
{
    public class NewIcon : MonoBehaviour, IView
    {
    }
}
