/*
 * Fills the fixed array of shop cells from the shop presenter's item list every time that list is
 * emitted.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter.Shop;
using System.Collections.Generic;
using JalsaTia.Solbevio.Domain.Model;
using UniRx;

namespace JalsaTia.Solbevio.Presentation.View.Shop
{
    public class ShopItemList : MonoBehaviour, IView
    {
        public ShopItemCell[ ]      Cells;

        private void    Start( ) => this.GetPresenter<ShopPresenter>( ).GetShopItemListAsObservable
            .Subscribe( itemList =>
            {
                this.Render( itemList );
            } )
            .AddTo( this );

        private void    Render( IList<ItemModel> list )
        {
            // Cell i shows item i, so Cells needs at least list.Count entries; cells past the end
            // of the list keep whatever they showed before.
            for( int i = 0; i < list.Count; ++i)
              this.Cells[ i ].Render( list[ i ] );
        }
    }
}
