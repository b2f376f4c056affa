using CAFU.LinearMap.Presentation.Presenter;

namespace JalsaTia.Solbevio.Presentation.Presenter
{
    /// <summary>
    /// Players moving along the linear map.
    /// </summary>
    public interface IPlayerLinearMapPresenter : IPlayerPresenter, ILinearMapPresenter
    {
    }
}
