using CAFU.Routing.Domain.UseCase;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CAFU.Routing.Presentation.View.Launcher
{
    /// <summary>The launcher scene's root: on Start it loads the scene named by initialSceneName beside itself.</summary>
    public abstract class Controller<TSceneName> : MonoBehaviour where TSceneName : struct
    {
        [SerializeField] private TSceneName initialSceneName = default(TSceneName);

        public TSceneName InitialSceneName
        {
            get => initialSceneName;
            set => initialSceneName = value;
        }

        protected virtual void Start()
        {
            new RoutingUseCase.Factory().Create().LoadScene(InitialSceneName, LoadSceneMode.Additive);
        }
    }
}

namespace CAFU.Routing.Presentation.Presenter { }
