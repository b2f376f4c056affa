/*
 * Shows each change in player money as signed text in a TextMeshPro label.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter;
using UniRx;
using TMPro;
using UnityEngine;

namespace JalsaTia.Solbevio.Presentation.View.Commoon {

    [RequireComponent(typeof(TextMeshProUGUI))]
    public class ConsumedMoney : MonoBehaviour, IView {

        private TextMeshProUGUI Text { get; set; }
        

        private void Start() {
            
            this.Text = this.GetComponent<TextMeshProUGUI>();

            this.GetPresenter<IPlayerInventoryPresenter>().PlayerMoneyChangedAsObservable
                .Subscribe(money => {

                    // Positive amounts get an explicit plus and others use plain ToString: 50
                    // shows "+50", -30 shows "-30", and 0 shows "0".
                    this.Text.text = money > 0 ? $"+{money}" : money.ToString();

                })
                .AddTo(this);
            
        }
        
    }

}
