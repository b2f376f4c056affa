/*
 * Money label that first shows the player's money minus the latest change, then switches to the
 * full current total when the changed-money object is enabled. PlayerMoneyChangedAsObservable
 * keeps ChangedMoney up to date, the start signal writes the pre-change amount, and enabling
 * ChangedMoneyGo writes the full amount. The order in which these events arrive decides what is
 * displayed.
 */
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using TMPro;
using UnityEngine;

namespace JalsaTia.Solbevio.Presentation.View.Common {

    [RequireComponent(typeof(TextMeshProUGUI))]
    public class ChangableCurrentMoney : ObservableLifecycleMonoBehaviour , IView {

        [SerializeField]
        private GameObject changedMoneyGO;

        private GameObject ChangedMoneyGo => this.changedMoneyGO;

        private TextMeshProUGUI Text { get; set; }
        
        /// <summary>
        /// Latest amount from PlayerMoneyChangedAsObservable; it stays 0 until the first change.
        /// </summary>
        private int ChangedMoney { get; set; }

        protected void Start() {
            
            this.Text = this.GetComponent<TextMeshProUGUI>();

            this.GetPresenter<ILazyEventHookPresenter>().StartedAsObservable
                .Subscribe(_ => {

                    this.OnStarted();

                })
                .AddTo(this);

            this.GetPresenter<IPlayerInventoryPresenter>().PlayerMoneyChangedAsObservable
                .Subscribe(money => {

                    this.ChangedMoney = money;
                    
                })
                .AddTo(this);
            
            // The base Start runs after this class has set up its subscriptions.
            base.Start();
            
        }

        private void OnStarted() {

            // Example: if current Money is 500 after a change of +100, the label shows 400. If no
            // change has arrived yet, ChangedMoney is 0 and the label shows 500.
            this.Text.text = (this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer().Money - this.ChangedMoney).ToString();

            // Registered only after start. Each later OnEnable of that object replaces the text
            // with the full current Money.
            this.ChangedMoneyGo.OnEnableAsObservable()
                .Subscribe(_ => {

                    this.Text.text = this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer().Money.ToString();

                })
                .AddTo(this);

        }

    }

}
