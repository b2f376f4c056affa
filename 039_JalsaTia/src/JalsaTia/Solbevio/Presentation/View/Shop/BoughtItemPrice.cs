/*
 * Shows the price of the last bought shop item. Each time the shop presenter emits a bought item,
 * the attached TextMeshPro text is replaced with its price; for example, a price of 150 shows as
 * 150.
 */
using System;
using UniRx;
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter.Shop;
using TMPro;
using JalsaTia.Solbevio.Domain.Model;

namespace JalsaTia.Solbevio.Presentation.View.Shop {
    [UnityEngine.RequireComponent(typeof(TextMeshProUGUI))]
    public class BoughtItemPrice : UnityEngine.MonoBehaviour, IView {
        void Start() {
            #region　購入アイテム監視処理

            this.GetPresenter().BoughtAsObservable
                .Subscribe(itemModel => {
                    this.GetComponent<TextMeshProUGUI>().text = itemModel.Price.ToString();
                }).AddTo(this);

            #endregion
        }
    }
}
