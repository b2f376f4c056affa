using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityModule
{
    public static class ComponentExtension
    {
        /// <summary>
        /// Keeps the event handlers on the component's GameObject (and, with includeChildren, on
        /// its children) enabled only while the EventActivator is active, until the component is
        /// destroyed. Handlers added later follow at the next switch.
        /// </summary>
        public static void RegisterEventActivationHandler(this Component component, bool includeChildren = false) =>
            Register(component, includeChildren, x => x is IEventSystemHandler);

        /// <summary>The same for the T components (e.g. colliders) in place of the event handlers.</summary>
        public static void RegisterEventActivationHandler<T>(this Component component, bool includeChildren = false) where T : Behaviour =>
            Register(component, includeChildren, x => x is T);

        public static void RegisterEventActivationHandler(this GameObject gameObject, bool includeChildren = false) =>
            gameObject.transform.RegisterEventActivationHandler(includeChildren);

        private static void Register(Component component, bool includeChildren, System.Func<Behaviour, bool> selector)
        {
            void Apply(bool active)
            {
                var behaviours = includeChildren ? component.GetComponentsInChildren<Behaviour>(true) : component.GetComponents<Behaviour>();
                foreach (var behaviour in behaviours.Where(selector))
                {
                    behaviour.enabled = active;
                }
            }

            Apply(EventActivator.Instance.IsActive());
            EventActivator.Instance.OnActivateAsObservable().Subscribe(_ => Apply(true)).AddTo(component);
            EventActivator.Instance.OnDeactivateAsObservable().Subscribe(_ => Apply(false)).AddTo(component);
        }
    }
}
