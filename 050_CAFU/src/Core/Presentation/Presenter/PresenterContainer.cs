using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Presentation.View;

namespace CAFU.Core.Presentation.Presenter
{
    /// <summary>The scene root controllers alive now, by the name of the scene they sit in.</summary>
    public class PresenterContainer
    {
        public static PresenterContainer Instance { get; } = new PresenterContainer();

        private readonly List<KeyValuePair<string, IController>> controllers = new List<KeyValuePair<string, IController>>();

        public void Register(string sceneName, IController controller)
        {
            controllers.Add(new KeyValuePair<string, IController>(sceneName, controller));
        }

        public void Unregister(IController controller)
        {
            controllers.RemoveAll(x => x.Value == controller);
        }

        public IController GetController(string sceneName)
        {
            return controllers.LastOrDefault(x => x.Key == sceneName).Value;
        }

        /// <summary>The presenter of the scene's controller if it is a T, otherwise the latest registered T.</summary>
        public T GetPresenter<T>(string sceneName)
        {
            return controllers.Where(x => x.Key == sceneName).Reverse().Concat(Enumerable.Reverse(controllers))
                .Select(x => x.Value.Presenter).OfType<T>().FirstOrDefault();
        }
    }
}
