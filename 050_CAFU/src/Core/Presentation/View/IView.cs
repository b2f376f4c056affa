namespace CAFU.Core.Presentation.View
{
    public interface IView
    {
    }

    /// <summary>A view that receives its model before its Start runs.</summary>
    public interface IInjectableView<in TModel> : IView
    {
        void Inject(TModel model);
    }

    /// <summary>A scene root controller, as found through PresenterContainer and routing.</summary>
    public interface IController : IView
    {
        object Presenter { get; }

        T GetPresenter<T>();
    }
}
