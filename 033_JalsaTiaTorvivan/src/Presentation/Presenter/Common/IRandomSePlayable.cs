/*
 * A presenter type named for playing a random Se; it declares no members.
 */
using CAFU.Core.Presentation.Presenter;

namespace JalsaTia.Torvivan.Presentation.Presenter.Common
{
    public interface IRandomSePlayable : IPresenter { }
}
