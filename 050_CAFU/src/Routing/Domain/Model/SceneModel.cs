using CAFU.Core.Domain.Model;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;

namespace CAFU.Routing.Domain.Model
{
    /// <summary>A scene routing has loaded or unloaded, and the root controller registered for it.</summary>
    public class SceneModel : IModel
    {
        public SceneModel(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public IController Controller => PresenterContainer.Instance.GetController(Name);
    }
}
