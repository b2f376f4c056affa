/*
 * A presenter type named for distance Kvs access; it declares no members.
 */
using CAFU.Core.Presentation.Presenter;

namespace JalsaTia.Torvivan.Presentation.Presenter.Common
{
    public interface IDistanceKvsAccessible : IPresenter { }
}
