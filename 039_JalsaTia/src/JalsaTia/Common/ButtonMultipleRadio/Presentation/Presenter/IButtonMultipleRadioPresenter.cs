/*
 * Declares a presenter that hands the multiple radio button use case to the views holding it.
 */
#region Namespace
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Common.ButtonMultipleRadio.Domain.UseCase;
#endregion

namespace JalsaTia.Common.ButtonMultipleRadio.Presentation.Presenter
{
    public interface IButtonMultipleRadioPresenter :IPresenter
    {
        IMultipleRadioButtonUseCase MultipleRadioButtonUseCase { get; }
    }
}
