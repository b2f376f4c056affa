/*
 * Drives the alpha of a set of UI images from the base-make flow. It subscribes to the presenter's
 * status stream. While milk lotion or BB cream is being applied, each apply-gauge value becomes
 * the images' alpha. On SelectBBCream it stops following the gauge, waits 5.5 seconds, then fades
 * the images out. Clear only stops following the gauge.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Belterel.Application.Enumerate;
using UnityEngine.UI;

namespace JalsaTia.Belterel.Presentation.View.BaseMake
{
    public class Shine :
        UIBehaviour,
        IView
    {
        //-------------------------------------------------------------
        // Serialize field.

        [SerializeField]
        private List<Image> imageList;

        public List<Image> ImageList => imageList;
        //-------------------------------------------------------------

        //-------------------------------------------------------------
        // Property.

        private IDisposable DisposableOnChangeApplyGauge { get; set; }
        //-------------------------------------------------------------


        protected override void Start() {
            base.Start();

            // Subscribes once, in Start. AddTo ties the subscription to this component, so it ends
            // when the GameObject is destroyed.
            StartObservingOnChangeBaseMakeStatusType();
        }

        private void StartObservingOnChangeBaseMakeStatusType () {

            this.GetPresenter().OnChangeBaseMakeStatusTypeAsObservable()
                .Subscribe( baseMakeStatusType => {
                    switch (baseMakeStatusType)
                    {
                        // Both apply statuses open a new gauge subscription and store its handle,
                        // so that a later SelectBBCream or Clear can stop it.
                        case BaseMakeStatusType.ApplyMilkLotion:
                        case BaseMakeStatusType.ApplyBBCream:
                            DisposableOnChangeApplyGauge = StartObservingOnChangedApplyGauge();
                            break;

                        case BaseMakeStatusType.SelectBBCream:
                            // Stops the gauge from setting alpha before the timed fade starts, so
                            // the two sources never write alpha together.
                            DisposableOnChangeApplyGauge.Dispose();
                            StartTimerFadeout();
                            break;

                        case BaseMakeStatusType.Clear:
                            DisposableOnChangeApplyGauge.Dispose();
                            break;

                        default: break;
                    }
                })
                .AddTo( this );
        }

        private IDisposable StartObservingOnChangedApplyGauge () {
            return this.GetPresenter().OnChangedApplyGaugeAsObservable()
                .Subscribe( OnChangedApplyGauge )
                .AddTo( this );
        }

        private void OnChangedApplyGauge (float alpha) {
            Visible( alpha );
        }

        private void Visible (float alpha) {
            // Only alpha changes, and each image keeps its own RGB. Example: a gauge value of 0.4
            // makes every listed image 40% opaque.
            ImageList.ForEach( image => image.color = new Color(image.color.r, image.color.g, image.color.b, alpha));
        }

        private void StartTimerFadeout () {
            Observable.Timer( TimeSpan.FromSeconds( 5.5 ))
                .Subscribe( _ => Fadeout())
                .AddTo( this );
        }

        private void Fadeout () {
            // Tweens a value linearly from 1 to 0 over 1.5 seconds and passes each step to
            // Visible. The fade therefore starts fully opaque, whatever alpha the gauge last set.
            UniRx.ObservableTween.Tween(
                    1f,
                    0f,
                    1.5f,
                    UniRx.ObservableTween.EaseType.Linear,
                    UniRx.ObservableTween.LoopType.None,
                    null)
                .Subscribe( Visible )
                .AddTo( this );
        }
    }
}
