using UnityEngine.EventSystems;

namespace CAFU.Core.Presentation.View.Extensions
{
    public static class ViewExtensions
    {
        /// <summary>Keeps the view's event handlers enabled only while the EventActivator is active.</summary>
        public static void RegisterEventActivationHandler(this UIBehaviour view) => UnityModule.ComponentExtension.RegisterEventActivationHandler(view);
    }
}
