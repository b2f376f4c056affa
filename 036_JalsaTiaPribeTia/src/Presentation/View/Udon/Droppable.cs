/*
 * Marks a UI object as a view that exposes a collider type, set in the Inspector and read-only at
 * run time.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.PribeTia.Application.Enumerate;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.PribeTia.Presentation.View.Udon {
    public class Droppable : UIBehaviour, IView {
        [SerializeField] private ColliderType colliderType;
        public ColliderType ColliderType => this.colliderType;
    }
}
