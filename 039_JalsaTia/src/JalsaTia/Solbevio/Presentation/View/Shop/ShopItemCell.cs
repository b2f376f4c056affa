/*
 * Shows one shop item and, once the lazy start hook fires, watches the ShowNoSaving timeline to
 * flag this item when the player's money exactly equals its price. Render stores the item that
 * this check later reads, so Render must run before that timeline stops.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using UnityEngine.UI;
using TMPro;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Presentation.Presenter;
using UniRx;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Solbevio.Application.Enumerates;
using UniRx.Triggers;
using JalsaTia.Solbevio.Data.Entity;
using CAFU.LazyEventHook.Presentation.Presenter;


namespace JalsaTia.Solbevio.Presentation.View.Shop
{
    public class ShopItemCell : MonoBehaviour, IView
    {
        public Image                FoodImage;
        public Image                NoSavingAttentionImage;
        public TextMeshProUGUI      ScoreText;
        public TextMeshProUGUI      PriceText;
        public ButtonBuyItem        Button;

        private ItemModel           Item;


        /// <summary>
        /// The no-saving watch is set up only after the lazy event hook reports start, not during
        /// Unity's own Start.
        /// </summary>
        private void    Start( ) => this.GetPresenter<ILazyEventHookPresenter>( ).StartedAsObservable
            .Subscribe(_ =>
            {
                this.OnStarted( );
            })
            .AddTo( this );


        private void    OnStarted( )
        {
            // Each time ShowNoSaving stops, the current player's money is compared with this
            // item's price. With money 300 and price 300 the attention image turns on; with price
            // 500 it is left as it was. Nothing here turns it off again.
            this.GetPresenter( ).GetPlayableDirector( TimelineName.Shop.ShowNoSaving).OnBehaviourStopAsObservable( )
                .Where( _ => this.GetPresenter<IPlayerPresenter>( ).GetCurrentPlayer( ).Money == this.Item.Price )
                .Subscribe( _ =>
                {
                    this.NoSavingAttentionImage.gameObject.SetActive( true );
                } )
                .AddTo( this );
        }

        public void     Render( ItemModel model )
        {
            this.Item = model;
            this.FoodImage.sprite = model.Sprite;

            // ScoreText and Button are optional and are skipped when unassigned, while FoodImage
            // and PriceText must be set.
            if( this.ScoreText != null ) this.ScoreText.text = model.Score.ToString( );
            this.PriceText.text = model.Price.ToString( );

            this.Button?.SetItem( model );
        }
    }
}
