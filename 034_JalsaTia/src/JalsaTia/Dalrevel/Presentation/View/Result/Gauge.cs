/*
 * Animates the result gauge by binding an Image's fillAmount to the presenter's bar value. Start
 * first sets the bar to the current amount, then subscribes the image to bar changes. Next it
 * starts a timer that passes 0.005 to AddBar every 0.05 seconds (20 calls a second). Last it adds
 * the stop rule that ends the timer once the bar reaches the sum amount. At MaxPoint or above, the
 * parent gauge is hidden and none of this runs.
 */
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Presentation.Presenter;
using UnityEngine.UI;
using UniRx;

namespace JalsaTia.Dalrevel.Presentation.View.Result
{
    public class Gauge : UnityEngine.EventSystems.UIBehaviour, IButtonView
    {
        [SerializeField]
        private GameObject parentGauge;
        private GameObject ParentGauge {
            get {
                return this.parentGauge;
            }
        }
        
        /// <summary>
        /// Holds the handle of the interval timer, so that StopBar can end it later.
        /// </summary>
        System.IDisposable wideBar;

        protected override void Start()
        {
            if(this.GetPresenter().GetCurrentPoint() >= Constants.MaxPoint){
                ParentGauge.SetActive(false);
                return;
            }

            this.GetPresenter().SetBar(this.GetPresenter().GetCurrentAmount());
            this.SetBar();
            // IncrementBar runs before StopBar, so wideBar already holds the timer when the stop
            // rule is set up.
            this.IncrementBar();
            this.StopBar();
        }

        /// <summary>
        /// バーを更新
        /// </summary>
        private void SetBar()
        {
            this.GetPresenter().OnChangeBarAsObservable().Subscribe(x => 
            {
                this.GetComponent<Image>().fillAmount = x;
            }).AddTo(this);
        }

        /// <summary>
        /// バーを自動で伸ばす
        /// </summary>
        private void IncrementBar()
        {
            this.wideBar = Observable.Interval(System.TimeSpan.FromSeconds(0.05)).Subscribe(_ => 
            {
                this.GetPresenter().AddBar(0.005f);
            }).AddTo(this);
        }

        /// <summary>
        /// バーを自動で伸ばすの停止
        /// </summary>
        private void StopBar()
        {
            // Each new bar value is compared with GetSumAmount. The first value at or above it
            // disposes the timer, after which AddBar is no longer called.
            this.GetPresenter().OnChangeBarAsObservable()
            .Where(x => x >= this.GetPresenter().GetSumAmount())
            .Subscribe(_ => 
            {
                wideBar.Dispose();
            }).AddTo(this);
        }
    }
}
