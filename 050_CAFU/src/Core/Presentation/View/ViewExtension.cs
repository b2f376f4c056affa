using CAFU.Core.Presentation.Presenter;
using UnityEngine;

namespace CAFU.Core.Presentation.View
{
    public static class ViewExtension
    {
        /// <summary>UnityModule's event activation handler, reached from views that import this namespace.</summary>
        public static void RegisterEventActivationHandler<TView>(this TView view) where TView : UnityEngine.EventSystems.UIBehaviour, IView =>
            UnityModule.ComponentExtension.RegisterEventActivationHandler(view);

        /// <summary>The presenter of the controller in the view's own scene (or the latest one that is a T).</summary>
        public static T GetPresenter<T>(this IView view)
        {
            return PresenterContainer.Instance.GetPresenter<T>((view as Component)?.gameObject.scene.name);
        }

        /// <summary>Instantiates prefab under parent and injects model into its injectable views before their Start.</summary>
        public static void AddChildView<TModel>(this Transform parent, Object prefab, TModel model)
        {
            InstantiateChild(parent, prefab, model);
        }

        /// <summary>As AddChildView, giving the TView of the new child.</summary>
        public static TView AddChildView<TView, TModel>(this Transform parent, Object prefab, TModel model)
        {
            return InstantiateChild(parent, prefab, model).GetComponent<TView>();
        }

        /// <summary>As AddChildView, called on a view.</summary>
        public static TView AddChildView<TView, TModel>(this IView view, Transform parent, Object prefab, TModel model)
        {
            return parent.AddChildView<TView, TModel>(prefab, model);
        }

        /// <summary>Instantiates prefab under parent, giving the TView of the new child.</summary>
        public static TView AddChildView<TView>(this Transform parent, Object prefab)
        {
            var clone = Object.Instantiate(prefab, parent);
            return (clone as GameObject ?? ((Component)clone).gameObject).GetComponent<TView>();
        }

        private static GameObject InstantiateChild<TModel>(Transform parent, Object prefab, TModel model)
        {
            var clone = Object.Instantiate(prefab, parent);
            var gameObject = clone as GameObject ?? ((Component)clone).gameObject;
            foreach (var view in gameObject.GetComponents<IInjectableView<TModel>>())
            {
                view.Inject(model);
            }

            return gameObject;
        }
    }
}
