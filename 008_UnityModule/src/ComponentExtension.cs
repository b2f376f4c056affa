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
        public static void RegisterEventActivationHandler(this Component component, bool includeChildren = false)
        {
            void Apply(bool active)
            {
                var behaviours = includeChildren ? component.GetComponentsInChildren<Behaviour>(true) : component.GetComponents<Behaviour>();
                foreach (var behaviour in behaviours.Where(x => x is IEventSystemHandler))
                {
                    behaviour.enabled = active;
                }
            }

            Apply(EventActivator.Instance.IsActive());
            EventActivator.Instance.OnActivateAsObservable().Subscribe(_ => Apply(true)).AddTo(component);
            EventActivator.Instance.OnDeactivateAsObservable().Subscribe(_ => Apply(false)).AddTo(component);
        }

        /// <summary>The same, switching the components of type T (colliders, graphics) that take the events.</summary>
        public static void RegisterEventActivationHandler<T>(this Component component, bool includeChildren = false) where T : Behaviour
        {
            void Apply(bool active)
            {
                foreach (var x in includeChildren ? component.GetComponentsInChildren<T>(true) : component.GetComponents<T>())
                {
                    x.enabled = active;
                }
            }

            Apply(EventActivator.Instance.IsActive());
            EventActivator.Instance.OnActivateAsObservable().Subscribe(_ => Apply(true)).AddTo(component);
            EventActivator.Instance.OnDeactivateAsObservable().Subscribe(_ => Apply(false)).AddTo(component);
        }
    }
}
