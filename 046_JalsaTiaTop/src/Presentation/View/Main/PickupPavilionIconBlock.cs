/*
 * Spawns one PickupPavilionIcon per model from the presenter's pickup list stream, parenting each
 * under this transform. OnStartPickupPavilion is called only after the subscription exists.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using CAFU.Core.Presentation.View;
using JalsaTia.Top.Presentation.View.Main;

namespace JalsaTia.Top.Presentation.View.Main
{
    public class PickupPavilionIconBlock : UIBehaviour, IView
    {
        [SerializeField]
        PickupPavilionIcon pickupPavilionIconPrefab = null;
        PickupPavilionIcon PickupPavilionIconPrefab => pickupPavilionIconPrefab;

        protected override void Start()
        {
            this.GetPresenter().OnLoadPickupPavilionListAsObservable.Subscribe(model =>
                model.ToList().ForEach(x =>
                    transform.AddChildView(PickupPavilionIconPrefab, x)
                )
            );

            // Called after subscribing, so a list pushed during this call is not missed.
            this.GetPresenter().OnStartPickupPavilion();
        }
    }
}
