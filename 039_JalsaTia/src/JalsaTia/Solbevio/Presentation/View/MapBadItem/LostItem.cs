/*
 * Once the presenter starts, shows the sprite of the item the current player lost on the required
 * Image. If no item was lost, the Image keeps the sprite it already had.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Domain.Model;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Solbevio.Presentation.View.MapBadItem
{
    [RequireComponent(typeof(Image))]
    public class LostItem : MonoBehaviour, IView
    {
        void Start()
        {
            this.GetPresenter().StartedAsObservable.Subscribe(_ =>
            {
                OnStarted();
            }).AddTo(this);
        }

        void OnStarted()
        {
            if (this.GetPresenter().HasLostItem)
            {
                var lostItemModel = this.GetPresenter().LostItemModel;
                GetComponent<Image>().sprite = lostItemModel.Sprite;
            }
        }
    }
}
