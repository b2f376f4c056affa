/*
 * Shows the sprite of the current player's most recently given item. Start sets it once if such an
 * item exists. After the lazy event hook starts, each item-list update replaces it with the list's
 * last element.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter;

namespace JalsaTia.Solbevio.Presentation.View.Shop
{
    [RequireComponent(typeof(Image))]
    public class GetItem : MonoBehaviour, IView
    {
        /// <summary>
        /// When true, the default, each update resizes the image to its sprite's native size; the
        /// sprite set in Start is not resized.
        /// </summary>
        [SerializeField] private bool setNativeSize = true;
        public bool SetNativeSize => setNativeSize;

        private Image Image { get; set; }

        private void Start()
        {
            Image = GetComponent<Image>();

            Domain.Model.ItemModel item = this.GetPresenter<IPlayerItemPresenter>().GetCurrentPlayerLatestGivenItem();
            if (item != null)
            {
                Image.sprite = item.Sprite;
            }

            this.GetPresenter<ILazyEventHookPresenter>().StartedAsObservable
                .Subscribe(_ =>
                {
                    this.OnStarted();
                })
                .AddTo(this);
        }

        private void OnStarted()
        {
            // アイテムが更新されたら
            this.GetPresenter<IPlayerInventoryPresenter>().PlayerItemsUpdatedAsObservable
                .Subscribe(items => {
                    // Treats the last element as the newest item, so each update is expected to
                    // carry at least one item.
                    Image.sprite = items[items.Count - 1].Sprite;
                    if(SetNativeSize) Image.SetNativeSize();
                });
        }
    }
}
