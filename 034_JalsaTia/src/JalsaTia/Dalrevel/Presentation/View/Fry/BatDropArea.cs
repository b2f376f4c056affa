/*
 * Receives drops in the fry scene and passes a dragged Skewer to OnDropBat only when its status is
 * Fry2.
 */
using System;
using UnityEngine;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Application.Enumerate;
using JalsaTia.Dalrevel.Presentation.Presenter.Component;
using JalsaTia.Dalrevel.Presentation.View.Component;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;

namespace JalsaTia.Dalrevel.Presentation.View.Fry
{
    public class BatDropArea : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            this.OnDropAsObservable().Subscribe(OnDrop).AddTo(this);
        }

        private void OnDrop(PointerEventData pointer)
        {
            Debug.Log("OnDrop on BatDropArea");
            // pointerDrag is the object being dragged at the moment of the drop.
            var gameObject = pointer.pointerDrag.gameObject;
            var skewer = gameObject.GetComponent<Skewer>();

            // The Unity object check is false when the dragged object has no Skewer, so other
            // dragged objects are ignored, as are skewers in any other status.
            if (skewer && skewer.SkewerModel.Status.Value == SkewerStatus.Fry2)
            {
                skewer.OnDropBat();
            }
        }
    }
}
