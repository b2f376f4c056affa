/*
 * Buy button for one shop item, which must receive SetItem before any path reads Item. SetItem
 * sets the initial disabled state and arms an automatic tap for when the CPU picks this item. A
 * player tap counts only while the disable object is inactive, and buying notifies the shop
 * presenter and then plays the item-get timeline. The show timeline disables the button while it
 * plays and recomputes the state from money when it stops.
 */
using System;
using UniRx;
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter.Shop;
using UniRx.Triggers;
using JalsaTia.Common.Button.Presentation.View;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter.PlayerSelect;
using JalsaTia.Solbevio.Data.Entity;
using UnityModule.Playables;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using UnityModule;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Domain.Entity;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Solbevio.Utility;

namespace JalsaTia.Solbevio.Presentation.View.Shop {
    [UnityEngine.RequireComponent(typeof(Image))]
    public class ButtonBuyItem : UIBehaviour, IButtonView {
        /// <summary>
        /// Used only in the shop3 analytics label; the item actually bought is the one passed to
        /// SetItem.
        /// </summary>
        [UnityEngine.SerializeField] int itemId;
        [UnityEngine.SerializeField] GameObject disableGO;
        [UnityEngine.SerializeField] GameObject itemGetTimelineGO;

        ItemModel Item { get; set; }
        int ItemId { get { return this.itemId; } }
        GameObject DisableGo { get { return this.disableGO; } }
        GameObject ItemGetTimelineGO { get { return this.itemGetTimelineGO; } }

        Image Image { get { return this.GetComponent<Image>(); } }

        protected override void Start() {
            base.Start();

            this.RegisterEventActivationHandler(true);

            #region ボタン通常処理

            // Taps pass only while DisableGo is inactive. With no First on the pointer-down, each
            // later tap buys again.
            this.OnPointerDownAsObservable().Where(_ => !DisableGo.activeSelf).SelectMany(_ => this.TapAsObservable(true).First())
                .Subscribe(_ => {
                    // ショップ１
                    if (this.gameObject.scene.name == "Solbevio_Shop1Button") {
                        FirebaseAnalytics.Instance.LogEventTap("shop1", "buy");
                    }
                    // ショップ3
                    else if (this.gameObject.scene.name == "Solbevio_Shop3Button") {
                        FirebaseAnalytics.Instance.LogEventTap("shop3", "buy" + this.ItemId);
                    }
                    this.Buy();
                }).AddTo(this);
            #endregion

            this.GetPresenter<CAFU.LazyEventHook.Presentation.Presenter.ILazyEventHookPresenter>().StartedAsObservable
                .Subscribe(_ => this.OnStarted());
        }

        void OnStarted() {
            this.GetPresenter().GetPlayableDirector<TimelineName.Shop, TimelineEntity.Shop>(TimelineName.Shop.ShowNoSaving)
                .OnGraphStartAsObservable()
                .Subscribe(_ => {
                    // タイトル説明文再生中はボタンを押せないようにする
                    DisableGo.SetActive(true);
                })
                .AddTo(this);

            this.GetPresenter() .GetPlayableDirector<TimelineName.Shop, TimelineEntity.Shop>(TimelineName.Shop.ShowNoSaving)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => {
                    // Recomputes the state from money alone. For example, with money 80 and price
                    // 100, 80 < 100 keeps it disabled, while money 100 enables it.
                    DisableGo.SetActive(this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer().Money < Item.Price);
                })
                .AddTo(this);
        }

        public void SetItem(ItemModel item) {
            Item = item;

            // The initial state comes from IsCurrentPlayerBuyable; the money-versus-price check
            // replaces it after the show timeline stops.
            DisableGo.SetActive(!this.GetPresenter<IPlayerItemPresenter>().IsCurrentPlayerBuyable(item));

            #region ボタン制御処理

			// When the CPU's pick matches this item (null picks fail the ?. comparison), the chain
			// waits for ready-to-control, then the configured delay, then the tap animation, and
			// then buys. DisableGo is not checked on this path.
			this.GetPresenter<Presentation.Presenter.Shop.ShopPresenter>().ItemForCPUAsObservable.Where(itm => itm?.Id == Item.Id)
				.SelectMany(_ => this.GetPresenter<global::Presentation.Presenter.IReadyToControlPresenter>().ReadyToControlAsObservable)
				.Delay(TimeSpan.FromSeconds(Application.Enumerates.Constants.Shop.CPUButtonPressDelaySeconds))
				.SelectMany(_ => this.TapAsObservable(true).First())
                .Subscribe(_  => {
                    this.Buy();
                }).AddTo(this);

            #endregion 
        }

        void Buy() {
            this.GetPresenter().OnBought(Item);

            var timeline = this.GetPresenter<global::Presentation.Presenter.ICommonPlayableDirectorPresenter>().GetItemGetPlayableDirector();

            timeline.SetReferenceValueByPlayableAssetName("GetItem", ItemGetTimelineGO);

            timeline.Play();
        }
    }
}
