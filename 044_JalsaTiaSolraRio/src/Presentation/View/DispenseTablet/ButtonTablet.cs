/*
 * Base for the plate, sample and tray tablet buttons. It holds the inspector-set tablet type,
 * which Tray reads from colliding objects, requires each subclass to name its display context, and
 * registers event activation handling in Start.
 */
using JalsaTia.Common.Button.Presentation.View;
using UnityModule;
using JalsaTia.SolraRio.Domain.Enumerates;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.SolraRio.Presentation.View.DispenseTablet
{
    public abstract class ButtonTablet : UIBehaviour, IButtonView
    {
        [SerializeField]
        protected TabletType tabletType;

        public TabletType TabletType => this.tabletType;

        protected abstract TabletDisplayContext TabletDisplayContext { get; }

        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler();
        }
    }
}
