/*
 * The view type for buttons; it adds nothing to CAFU's IView.
 */
using CAFU.Core.Presentation.View;

namespace JalsaTia.Common.Button.Presentation.View
{
    public interface IButtonView : IView
    {
    }
}
