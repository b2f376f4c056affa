using CAFU.Core.Presentation.Presenter;

namespace JalsaTia.Renbevia.Presentation.Extra
{
    /// <summary>The tanker loading scene's presenter.</summary>
    public interface ILoadedOnTankerPresenter : IPresenter
    {
    }
}
