/*
 * Shows the price tag for the item a given player has offered. After the lazy event hook's started
 * event, it follows that player's offered item and swaps the Image sprite each time a new item
 * arrives.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Solbevio.Presentation.View.Map
{
    [RequireComponent(typeof(Image))]
    public class PlayerOfferedItemPrice : MonoBehaviour, IView
    {
        [SerializeField]
        int playOrder;
        [SerializeField]
        Sprite price100Sprite;
        [SerializeField]
        Sprite price200Sprite;

        int PlayOrder
        {
            get { return this.playOrder; }
        }

        Sprite Price100Sprite
        {
            get { return this.price100Sprite; }
        }

        Sprite Price200Sprite
        {
            get { return this.price200Sprite; }
        }

        void Start()
        {
            // lazy event hook
            {
                this.GetPresenter<ILazyEventHookPresenter>().StartedAsObservable
                    .Subscribe(_ => this.OnStarted())
                    .AddTo(this);
            }
        }

        void OnStarted()
        {
            this.GetPresenter<IPlayerItemPresenter>()
                .GetPlayerOfferedItemAsObservable(this.PlayOrder)
                .Subscribe(item =>
                {
                    // Only a price of exactly 100 uses the 100 sprite; any other price, such as
                    // 150 or 300, gets the 200 sprite.
                    GetComponent<Image>().sprite = item.Price == 100 ? this.Price100Sprite : this.Price200Sprite;
                })
                .AddTo(this);
        }
    }
}
