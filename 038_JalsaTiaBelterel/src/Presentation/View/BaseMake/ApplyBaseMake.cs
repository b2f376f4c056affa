/*
 * Drives a draggable applicator for one base-make step (skin lotion, milk lotion or BB cream). It
 * stays idle until the presenter reports the apply status that matches its configured type. It
 * then subscribes to its own drag events and the presenter's gauge streams, and turns on
 * raycasting. While dragging, it follows the pointer, feeds the pointer's movement into the
 * presenter's apply gauge and repeats a sound effect. When the gauge fills, it drops the stored
 * subscriptions, disables itself, reports the end of the drag, logs the result to analytics and
 * advances the presenter's step.
 */
#region
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Belterel.Application.Enumerate;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
#endregion

namespace JalsaTia.Belterel.Presentation.View.BaseMake
{
    public class ApplyBaseMake : UIBehaviour, IButtonView
    {
        /// <summary>
        /// The step this instance handles. It is matched against the presenter's status to decide
        /// whether to arm, and it picks the analytics event name and follow-up calls in Applyed.
        /// </summary>
        [SerializeField]
        BaseMakeType baseMakeType;
        /// <summary>
        /// Turned on by Activate when this applicator's step begins; nothing in this class turns it
        /// off again.
        /// </summary>
        [SerializeField]
        GameObject gameObjectEffect;
        /// <summary>
        /// Receives the presenter's BB cream item sprite when the BB cream step starts, alongside
        /// this object's own Image.
        /// </summary>
        [SerializeField]
        Image animationCreamImage;

        #region private property

        BaseMakeType BaseMakeType
        {
            get { return baseMakeType; }
        }

        GameObject GameObjectEffect
        {
            get { return gameObjectEffect; }
        }

        Image AnimationCreamImage
        {
            get { return animationCreamImage; }
        }

        /// <summary>
        /// The drag, gauge and sound subscriptions are kept in properties so that Deactivate and
        /// OnEndDrag can end them individually. AddTo(this) also ties each one to this component's
        /// lifetime.
        /// </summary>
        IDisposable DisposableOnBeginDrag { get; set; }

        IDisposable DisposableOnDrag { get; set; }

        IDisposable DisposableOnEndDrag { get; set; }

        IDisposable DisposableOnFilledApplyGauge { get; set; }

        IDisposable DisposablePlayDraggingSE { get; set; }

        IDisposable DisposableOnChangedApplyGauge { get; set; }

        /// <summary>
        /// With Observable.Interval, the first emission comes one period after subscribing. The
        /// drag sound therefore first plays 0.5 s into a drag and then twice per second until the
        /// drag ends.
        /// </summary>
        static readonly float INTERVAL_SECONDS_PLAY_DRAGGING_SE = 0.5f;

        #endregion


        protected override void Start()
        {
            base.Start();
            StartObservingOnChangeBaseMakeStatusType();
        }

        void StartObservingOnChangeBaseMakeStatusType()
        {
            this.GetPresenter()
                .OnChangeBaseMakeStatusTypeAsObservable()
                .Subscribe(baseMakeStatusType =>
                           {
                               // Each apply status arms only the instance whose BaseMakeType
                               // matches, so applicators for other steps ignore it. Statuses other
                               // than these three are not handled here.
                               switch(baseMakeStatusType)
                               {
                                   case BaseMakeStatusType.ApplySkinLotion:
                                       if (BaseMakeType == BaseMakeType.SkinLotion)
                                       {
                                           Initialize();
                                       }
                                       break;
                                   case BaseMakeStatusType.ApplyMilkLotion:
                                       if (BaseMakeType == BaseMakeType.MilkLotion)
                                       {
                                           Initialize();
                                       }
                                       break;
                                   case BaseMakeStatusType.ApplyBBCream:
                                       if (BaseMakeType == BaseMakeType.BBCream)
                                       {
                                           Initialize();
                                           // Both the animation image and this object's own Image
                                           // take the same BB cream sprite from the presenter, so
                                           // the dragged item and its animation look alike.
                                           AnimationCreamImage.sprite = this.GetPresenter().GetApplyItemImageForBBCream();
                                           GetComponent<Image>().sprite = this.GetPresenter().GetApplyItemImageForBBCream();
                                       }
                                       break;
                               }
                           })
                .AddTo(this);
        }

        void Initialize()
        {
            // All handlers are attached before Activate enables raycasting on the Image, so drag
            // events start arriving only after they are observed.
            StartObservingOnBeginDrag();
            StartObservingOnDrag();
            StartObservingOnEndDrag();
            StartObservingFilledApplyGauge();
            StartObservingOnChangedApplyGauge();
            Activate();
        }

        void StartObservingOnBeginDrag()
        {
            DisposableOnBeginDrag = this.OnBeginDragAsObservable()
                                        .Subscribe(_ => OnBeginDrag())
                                        .AddTo(this);
        }

        void OnBeginDrag()
        {
            // The presenter learns of the drag before the repeating sound starts.
            this.GetPresenter().OnBeginDrag();
            PlayDraggingSE();
        }

        void PlayDraggingSE()
        {
            // The subscription is stored so that OnEndDrag can stop the repeating sound.
            DisposablePlayDraggingSE = Observable.Interval(System.TimeSpan.FromSeconds(INTERVAL_SECONDS_PLAY_DRAGGING_SE))
                                                 .Subscribe(_ => GetComponent<AudioSource>().Play())
                                                 .AddTo(this);
        }

        void StartObservingOnDrag()
        {
            DisposableOnDrag = this.OnDragAsObservable()
                                   .Subscribe(OnDrag)
                                   .AddTo(this);
        }

        void OnDrag(PointerEventData pointerEventData)
        {
            // The applicator follows the pointer.
            transform.position = GetPositionFromPointerEventData(pointerEventData);
            // The distance from zero is the length of the pointer's movement since the last drag
            // event. For example, a delta of (3, 4) adds 5 to the apply gauge.
            this.GetPresenter().IncreaseApplyLotion(Vector2.Distance(Vector2.zero, pointerEventData.delta));
        }

        Vector3 GetPositionFromPointerEventData(PointerEventData pointerEventData)
        {
            Vector3 position = new Vector3();
            // Converts the pointer's screen position to a world point on the plane of this
            // RectTransform, using the main camera.
            RectTransformUtility.ScreenPointToWorldPointInRectangle(transform as RectTransform, pointerEventData.position, Camera.main, out position);

            return position;
        }

        void StartObservingOnEndDrag()
        {
            DisposableOnEndDrag = this.OnEndDragAsObservable()
                                      .Subscribe(_ => OnEndDrag())
                                      .AddTo(this);
        }

        void OnEndDrag()
        {
            // Stops the repeating drag sound, then tells the presenter the drag ended with false.
            DisposablePlayDraggingSE.Dispose();
            this.GetPresenter().OnEndDrag(false);
        }

        void StartObservingFilledApplyGauge()
        {
            // The order matters when the gauge fills. Deactivate first removes the drag handlers
            // and raycasting, so no further drag events arrive. OnEndDrag then stops the sound and
            // reports false, the presenter is told again with true, and finally Applyed logs the
            // result and advances the step.
            DisposableOnFilledApplyGauge = this.GetPresenter()
                                               .OnFilledApplyGaugeAsObservable()
                                               .Subscribe(_ =>
                                                          {
                                                              Deactivate();
                                                              OnEndDrag();
                                                              this.GetPresenter().OnEndDrag(true);
                                                              Applyed();
                                                          })
                                               .AddTo(this);
        }

        /// <summary>
        /// Logs a successful result under the event name for this step, then advances the
        /// presenter's status. The BB cream case also finishes the scene after advancing.
        /// </summary>
        void Applyed()
        {
            switch(BaseMakeType)
            {
                case BaseMakeType.SkinLotion:
                    JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Belterel.Application.FirebaseAnalytics>.Instance.LogEventResult(this.GetPresenter()
                                                                                                               .AnalyticsSceneName, true, "apply_skin_lotion");
                    this.GetPresenter().NextBaseMakeStatusType();
                    break;
                case BaseMakeType.MilkLotion:
                    JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Belterel.Application.FirebaseAnalytics>.Instance.LogEventResult(this.GetPresenter()
                                                                                                               .AnalyticsSceneName, true, "apply_milk_lotion");
                    this.GetPresenter().NextBaseMakeStatusType();
                    break;
                case BaseMakeType.BBCream:
                    JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Belterel.Application.FirebaseAnalytics>.Instance.LogEventResult(this.GetPresenter()
                                                                                                               .AnalyticsSceneName, true, "apply_bb_cream");
                    this.GetPresenter().NextBaseMakeStatusType();
                    this.GetPresenter().FinishScene();
                    break;
            }
        }

        /// <summary>
        /// Shows the effect object and lets the Image receive pointer events again.
        /// </summary>
        void Activate()
        {
            GameObjectEffect.SetActive(true);
            GetComponent<Image>().raycastTarget = true;
        }

        /// <summary>
        /// Raycasting goes off first, so no new pointer events reach this object. Only the
        /// gauge-change subscription uses a null check, because a skin lotion applicator never
        /// creates it; the others are all set by Initialize. Disabling the component ends this
        /// applicator's role.
        /// </summary>
        void Deactivate()
        {
            GetComponent<Image>().raycastTarget = false;
            DisposableOnBeginDrag.Dispose();
            DisposableOnDrag.Dispose();
            DisposableOnEndDrag.Dispose();
            DisposableOnFilledApplyGauge.Dispose();
            DisposableOnChangedApplyGauge?.Dispose();
            this.enabled = false;
        }

        /// <summary>
        /// The skin lotion applicator gets no scale feedback from the gauge.
        /// </summary>
        void StartObservingOnChangedApplyGauge()
        {
            if(BaseMakeType == BaseMakeType.SkinLotion)
            {
                return;
            }

            DisposableOnChangedApplyGauge = this.GetPresenter()
                                                .OnChangedApplyGaugeAsObservable()
                                                .Subscribe(OnChangedApplyGauge)
                                                .AddTo(this);
        }

        void OnChangedApplyGauge(float alpha)
        {
            // Scale shrinks linearly with the gauge value: alpha 0 gives scale 1, alpha 0.4 gives
            // 0.8 and alpha 1 gives 0.5.
            transform.localScale = Vector3.one * (1f - alpha / 2f);
        }
    }
}
