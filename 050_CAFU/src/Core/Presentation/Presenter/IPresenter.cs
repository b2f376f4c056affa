using CAFU.Core.Utility;

namespace CAFU.Core.Presentation.Presenter
{
    public interface IPresenter
    {
    }

    /// <summary>Makes a new presenter on every Create and runs Initialize on it.</summary>
    public class DefaultPresenterFactory<TPresenter> : DefaultFactory<TPresenter> where TPresenter : IPresenter, new()
    {
    }
}
