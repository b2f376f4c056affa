// Stand-in for Zenject's Installer<T>: a plain installer made by the container, run through the static Install.
namespace Zenject
{
    public abstract class Installer<TDerived> where TDerived : Installer<TDerived>
    {
        [Inject]
        protected DiContainer Container { get; private set; }

        public abstract void InstallBindings();

        public static void Install(DiContainer container)
        {
            ((TDerived)container.Instantiate(typeof(TDerived))).InstallBindings();
        }
    }
}
