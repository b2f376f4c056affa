/*
 * Shows the faker shop's price in the attached TextMeshPro text once the lazy start hook fires.
 */
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter;
using TMPro;
using UniRx;
using UnityEngine;

namespace JalsaTia.Solbevio.Presentation.View.FakerPay
{
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class FakerPrice : MonoBehaviour, IView
    {
        private TextMeshProUGUI Text { get; set; }

        private void Start()
        {
            Text = GetComponent<TextMeshProUGUI>();

            this.GetPresenter<ILazyEventHookPresenter>()
                .StartedAsObservable
                .Subscribe(_ => OnStarted())
                .AddTo(this);
        }

        private void OnStarted()
        {
            // The price is read only once, so later changes to it are not displayed.
            Text.text = this.GetPresenter<IPlayerFakerShopPresenter>().GetFakerPrice().ToString();
        }
    }
}
