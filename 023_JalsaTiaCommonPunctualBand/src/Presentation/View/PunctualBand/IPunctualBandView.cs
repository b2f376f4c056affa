/*
 * The punctual band's view type; it adds nothing to CAFU's IView.
 */
namespace JalsaTia.Common.PunctualBand.Presentation.View.PunctualBand
{
    using CAFU.Core.Presentation.View;

    public interface IPunctualBandView : IView
    {
    }
}
