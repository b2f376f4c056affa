/*
 * Disables the listed components when the presenter starts. It enables them after
 * Constants.BadLostMoney.BannerDelaySeconds, but only if HasMasuConditionItemByCurrentPlayer
 * returns true.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Presentation.Presenter;
using UniRx;
using UnityEngine;

namespace JalsaTia.Solbevio.Presentation.View.MapBadMoney
{
    public class SafeBanner : MonoBehaviour, IView
    {
        public Behaviour[] EnableComponents;

        void Start()
        {
            this.GetPresenter()
                .StartedAsObservable
                .Subscribe(_ => { OnStarted(); })
                .AddTo(this);
        }

        void OnStarted()
        {
            Show(false);

            // ReturnUnit emits as soon as it is subscribed, so the condition is checked once at
            // start. The delay applies only to enabling the components.
            Observable.ReturnUnit()
                .Where(_ => this.GetPresenter().HasMasuConditionItemByCurrentPlayer())
                .Delay(System.TimeSpan.FromSeconds(Constants.BadLostMoney.BannerDelaySeconds))
                .Subscribe(_ => Show(true))
                .AddTo(this);
        }

        void Show(bool enable)
        {
            foreach (var each in EnableComponents)
            {
                each.enabled = enable;
            }
        }
    }
}
