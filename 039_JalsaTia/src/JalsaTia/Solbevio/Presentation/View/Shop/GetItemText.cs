/*
 * Shows the current player's latest given item name by replacing a placeholder in the label's
 * authored text. The template is captured once in Start. Every SetText therefore rebuilds from it,
 * not from text already substituted. Updates after the lazy event hook starts refill the name.
 */
using TMPro;
using UnityEngine;
using UniRx;
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Presentation.Presenter;

namespace JalsaTia.Solbevio.Presentation.View.Shop
{
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class GetItemText : MonoBehaviour, IView
    {
        private TextMeshProUGUI Text { get; set; }
        /// <summary>
        /// Template as authored, where each "$$$" marks the place for the item name.
        /// </summary>
        private string OriginalText { get; set; }
        
        private void Start()
        {
            Text = GetComponent<TextMeshProUGUI>();
            OriginalText = Text.text;

            ItemModel item = this.GetPresenter<IPlayerItemPresenter>().GetCurrentPlayerLatestGivenItem();
            if (item != null)
            {
                SetText(item.Name);
            }

            this.GetPresenter<ILazyEventHookPresenter>().StartedAsObservable
                .Subscribe(_ => {
                    this.OnStarted();
                });
        }
        private void OnStarted()
        {
            this.GetPresenter<IPlayerInventoryPresenter>().PlayerItemsUpdatedAsObservable
                .Subscribe(items => {
                    // Reads the presenter's latest given item rather than the emitted list.
                    SetText(this.GetPresenter<IPlayerItemPresenter>().GetCurrentPlayerLatestGivenItem().Name);
                })
                .AddTo(this);
        }

        private void SetText(string itemName) 
        {
            Text.text = OriginalText.Replace("$$$", itemName);
        }
    }
}
