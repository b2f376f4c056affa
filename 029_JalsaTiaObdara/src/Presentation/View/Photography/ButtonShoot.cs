/*
 * The Shoot button starts a three-step camera chain through its trigger interfaces. A pointer down
 * is the capture trigger, a finished capture is the save trigger, and a finished save is the load
 * trigger. Separately, a throttled press plays Shoot on the presenter and turns the button off.
 * OnFinishOfShow or OnFinishOfReshoot turns it back on, so it works on first entry and again after
 * each reshoot.
 */
using CAFU.WebCam.Domain.Structure.Presentation;
using ExtraUniRx;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using Zenject;
using JalsaTia.Obdara.Application;

namespace JalsaTia.Obdara.Presentation.View.Photography
{
    public class ButtonShoot :
        UIBehaviour,
        Common.Button.Presentation.View.IButtonView,
        CAFU.WebCam.Presentation.Presenter.ICaptureWebCamTrigger,
        CAFU.WebCam.Presentation.Presenter.ISaveCapturedTextureTrigger,
        CAFU.WebCam.Presentation.Presenter.ILoadCapturedTextureTrigger
    {
        #region Monobehavior

        /// <summary>
        /// Backing field for the Image property further down.
        /// </summary>
        private UnityEngine.UI.Image image;

        #endregion

        #region Unity

        protected override void Start()
        {
            base.Start();

            // Button Event Disposable
            gameObject
                .OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(Constants.DURATION_SECONDS_ACTIVATE_BUTTON))
                .Subscribe(_ => { PlayShoot(); })
                .AddTo(this);

            // OtherPresenter Event Disposable
            this.GetPresenter()
                .OnFinishOfShow()
                .Subscribe(_ => { EnableButton(); })
                .AddTo(this);

            // Re-enables shooting once a reshoot has finished.
            this.GetPresenter()
                .OnFinishOfReshoot()
                .Subscribe(_ => { EnableButton(); })
                .AddTo(this);
        }

        #endregion

        #region Private

        private void EnableButton()
        {
            GetComponent<UnityEngine.UI.Image>().raycastTarget = true;
        }

        private void DisableButton()
        {
            // The Image on this object stops getting pointer events, so neither the throttled
            // handler nor the capture trigger sees new presses.
            GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
        }

        #endregion

        #region Zenject

        /// <summary>
        /// Filled by Zenject; the load trigger below reads StoredTextureEvents.Save from it.
        /// </summary>
        [Inject] private StoredTextureEvents StoredTextureEvents { get; set; }

        /// <summary>
        /// Filled by Zenject; the save trigger below reads WebCamEvents.Capture from it.
        /// </summary>
        [Inject] private WebCamEvents WebCamEvents { get; set; }

        /// <summary>
        /// This class has three triggers, each exposed as an explicit interface implementation
        /// because they share the name TriggerAsObservable. This first one fires on every pointer
        /// down and is not throttled.
        /// </summary>
        IObservable<UniRx.Unit> CAFU.WebCam.Presentation.Presenter.ICaptureWebCamTrigger.TriggerAsObservable()
        {
            return this.gameObject.OnPointerDownAsObservable().AsUnitObservable();
        }

        IObservable<UniRx.Unit> CAFU.WebCam.Presentation.Presenter.ISaveCapturedTextureTrigger.TriggerAsObservable()
        {
            // Fires each time a web-cam capture completes, so the texture is saved right after it
            // is taken.
            return WebCamEvents.Capture.WhenDid().AsUnitObservable();
        }

        IObservable<UniRx.Unit> CAFU.WebCam.Presentation.Presenter.ILoadCapturedTextureTrigger.TriggerAsObservable()
        {
            // Fires each time a save completes, so the texture is loaded back only once it has
            // been stored.
            return this.StoredTextureEvents.Save.WhenDid().AsUnitObservable();
        }

        #endregion

        /// <summary>
        /// Looks up the Image only on first use and keeps it; Unity's bool check on the field
        /// treats a destroyed component as missing and fetches it again.
        /// </summary>
        private UnityEngine.UI.Image Image => image ? image : image = GetComponent<UnityEngine.UI.Image>();

        private void PlayShoot()
        {
            this.GetPresenter().PlayShoot();

            DisableButton();
        }
    }
}
