using CAFU.Core.Presentation.View;
using UnityModule;
using JalsaTia.Norterel.Presentation.Prototype.View.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Norterel.Presentation.Prototype.View.SoybeanScreening
{
    public class TrayDropHandler : UIBehaviour, IView
    {
        public BoxCollider2D TrayCollider;

        private Transform ParentTransformOnEnter;

        /// <summary>
        /// Start is called on the frame when a script is enabled just before 
        /// any of the Update methods is called the first time.
        /// </summary>
        protected override void Start()
        {
            this.RegisterEventActivationHandler();

            // Clearing on collider disable removes everything still in the tray whenever the tray
            // is switched off, so items never survive a hide and reshow.
            this.TrayCollider.OnDisableAsObservable()
                .Subscribe(_ => this.Clear())
                .AddTo(this);

            // Also clears at start, so the tray begins empty even if children were placed in the
            // scene.
            this.Clear();
        }

        public void Place<TValue>(TValue obj)
            where TValue : Component, IDismissable
        {
            // Placing only reparents; the item keeps its world position unless the parent changes
            // it.
            obj.transform.SetParent(this.transform);
        }

        private void Clear()
        {
            foreach (var x in this.TrayCollider.GetComponentsInChildren<IDismissable>(true))
            {
                x.Dismiss(false);
            }
        }
    }
}
