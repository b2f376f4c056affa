/*
 * One selectable pack in the list. It shows the image of its injected model. A tap logs the pack
 * type, reports the pack to the presenter and plays the pack's audio clip. Its choice frame is
 * visible only while the presenter's selected pack is this same model. Inject must run before
 * Start, because Start and the handlers read packModel.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using JalsaTia.Brinenex.Domain.Model;
using System;
using JalsaTia.Brinenex.Utility;
using JalsaTia.Brinenex.Domain.Enumerates;
using UnityEngine.UI;
using JalsaTia.Common.Button.Presentation.View;
using UnityModule;

namespace JalsaTia.Brinenex.Presentation.View.BookPackage
{
    public class PackSet : UIBehaviour, IButtonView, IInjectableView<IPackModel>
    {
        // ================================================================ Constant

        const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

        // ================================================================ Inspector

        [SerializeField] UnityEngine.UI.Image frameChoicePack;
        [SerializeField] UnityEngine.UI.Image packIllust;

        UnityEngine.UI.Image FrameChoicePack { get { return frameChoicePack; } }
        UnityEngine.UI.Image PackIllust { get { return packIllust; } }

        /// <summary>
        /// Set only by Inject; SetSprite, PlayAudio, the tap handler and the frame check all
        /// dereference it.
        /// </summary>
        IPackModel packModel;

        // ================================================================ Unity Event

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            SetSprite();

            // Button
            this.OnPointerDownAsObservable().ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable(true, false).Take(1))
                .Subscribe(_ =>
                {
                    // ThrottleFirst drops pointer-downs within one second of the last accepted
                    // one, and Take(1) lets each accepted press yield one tap, so a pack can be
                    // chosen at most once per second.
                    FirebaseAnalytics.Instance.LogEventTap("book_package", "pack", packModel.Type);
                    this.GetPresenter().OnClickPackSet(packModel);
                    PlayAudio();
                });

            this.GetPresenter().OnChangeSelectedPackAsObservable().Subscribe(pack =>
            {
                // The check is reference equality on the interface: the frame shows only when the
                // emitted pack is this exact model instance, and every other PackSet hides its
                // frame.
                FrameChoicePack.gameObject.SetActive(pack == packModel);
            })
            .AddTo(this);
        }

        void PlayAudio()
        {
            // The clip is set on each tap before Play, so this object's AudioSource always plays
            // this pack's audio; tapping again restarts it from the beginning.
            GetComponent<UnityEngine.AudioSource>().clip = packModel.Audio;
            GetComponent<UnityEngine.AudioSource>().Play();
        }

        void SetSprite()
        {
            PackIllust.GetComponent<UnityEngine.UI.Image>().sprite = packModel.Image;
        }

        public void Inject(IPackModel model)
        {
            packModel = model;
        }
    }
}
