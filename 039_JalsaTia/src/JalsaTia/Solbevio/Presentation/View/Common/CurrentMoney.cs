/*
 * Writes the current player's money into a TextMeshPro label once the lazy-event-hook presenter
 * has started. The value is read once per start signal and is not refreshed on later money
 * changes.
 */
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Presentation.Presenter;
using UniRx;
using TMPro;
using UnityEngine;

namespace JalsaTia.Solbevio.Presentation.View.Common {

    [RequireComponent(typeof(TextMeshProUGUI))]
    public class CurrentMoney : MonoBehaviour , IView {
        
        private TextMeshProUGUI Text { get; set; }

        private void Start() {
            
            // The text component is cached before the start subscription is made.
            this.Text = this.GetComponent<TextMeshProUGUI>();

            this.GetPresenter<ILazyEventHookPresenter>().StartedAsObservable
                .Subscribe(_ => {

                    this.OnStarted();

                })
                .AddTo(this);

        }

        private void OnStarted() {

            this.Text.text = this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer().Money.ToString();

        }

    }

}
