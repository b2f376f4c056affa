// Stand-in for Zenject's MonoInstaller: a scene component whose bindings its SceneContext installs.
namespace Zenject
{
    public class MonoInstaller : UnityEngine.MonoBehaviour
    {
        [Inject]
        protected DiContainer Container { get; private set; }

        public virtual void InstallBindings()
        {
        }
    }

    public class MonoInstaller<TDerived> : MonoInstaller where TDerived : MonoInstaller<TDerived>
    {
    }
}
