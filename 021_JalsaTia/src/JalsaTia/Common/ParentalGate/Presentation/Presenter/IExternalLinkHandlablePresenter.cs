/*
 * Extends IParentalGateControllablePresenter by name only, declaring no members of its own.
 */
namespace JalsaTia.Common.ParentalGate.Presentation.Presenter
{
    public interface IExternalLinkHandlablePresenter : IParentalGateControllablePresenter
    {
    }
}
