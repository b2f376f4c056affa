// Stand-in for Zenject's SceneContext: on Awake it runs its installers and injects the scene's components; on Start it initializes.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Zenject
{
    // Runs before the scene's other scripts, as Zenject sets its contexts' execution order.
    [DefaultExecutionOrder(-9999)]
    public class SceneContext : MonoBehaviour
    {
        public List<MonoInstaller> Installers = new List<MonoInstaller>();

        public DiContainer Container { get; } = new DiContainer();

        void Awake()
        {
            foreach (var installer in Installers)
            {
                Container.Inject(installer);
                installer.InstallBindings();
            }
            // The scene's components are injected before the non-lazy roots are made, so what a root
            // asks of a component (its triggers) is ready.
            foreach (var component in gameObject.scene.GetRootGameObjects().SelectMany(g => g.GetComponentsInChildren<MonoBehaviour>(true)).Where(c => !(c is MonoInstaller) && c != this))
                Container.Inject(component);
            Container.ResolveRoots();
        }

        void Start()
        {
            foreach (IInitializable initializable in Container.ResolveAll(typeof(IInitializable)))
                initializable.Initialize();
        }
    }
}
