using CAFU.Core.Presentation.View;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Presentation.Presenter;
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.SolnoNex.Presentation.View.ChoiceLorvora
{
    /// <summary>
    /// View of one Lorvora
    /// </summary>
    public class Lorvora : UIBehaviour, IInjectableView<ILorvoraModel>
    {
        #region Private In Editor
        /// <summary>
        /// Getter of ImageView
        /// </summary>
        private Image LorvoraImage { get { return lorvoraImage; } }

        /// <summary>
        /// The attribute is placed before the doc comment but still applies to the field below.
        /// </summary>
        [SerializeField]
        /// <summary>
        /// Image of Lorvora
        /// </summary>
        private Image lorvoraImage;

        /// <summary>
        /// Getter of EffectAnimator
        /// </summary>
        private Animator EffectAnimator { get { return effectAnimator; } }

        [SerializeField]
        /// <summary>
        /// Animator of Effect
        /// </summary>
        private Animator effectAnimator;
        #endregion


        /// <summary>
        /// Name of trigger to show efffect
        /// </summary>
        private const string TRIGGER_NAME_SHOW_EFFECT = "Effect";

        /// <summary>
        /// Getter and Setter of LorvoraModel
        /// </summary>
        private ILorvoraModel LorvoraModel { get; set; }

        /// <summary>
        /// Inject data
        /// </summary>
        /// <param name="model">Lorvora model</param>
        public void Inject(ILorvoraModel model)
        {
            LorvoraModel = model;
        }

        // Called at starting
        protected override void Start()
        {
            // Register activation handler
            this.RegisterEventActivationHandler(true);

            // Start runs after Inject from AddChildView, so the model is set by now; a view
            // created without injection would fail here.
            LorvoraImage.sprite = LorvoraModel.RealImage;

            // Show Lorvora move
            Observable.Return(Unit.Default).Delay(TimeSpan.FromSeconds(0.25 * (int)LorvoraModel.LorvoraType)).SelectMany(_ =>
            {
                // Each type enters 0.25 s after the one before it, sliding from x 2400 in 0.5 s.
                // Its slot centre is (index - 2) * width + width / 2, so with width 200 index 0
                // lands at -300 and index 4 at 500, centring the row on index 2.
                return ObservableTween.Tween(2400f, (((int)LorvoraModel.LorvoraType - 2) * GetComponent<RectTransform>().sizeDelta.x) + (GetComponent<RectTransform>().sizeDelta.x / 2), 0.5f, ObservableTween.EaseType.Linear);
            }).Finally(() =>
            {
                // Events are activated only once the Ring finishes moving in; the view assumes
                // Ring's enter animation ends last, so reordering LorvoraType would let taps
                // arrive before the row is settled.
                if (LorvoraModel.LorvoraType == LorvoraType.Ring)
                {
                    // Activate event when current lorvora is Ring
                    Singleton<EventActivator>.Instance.Activate();
                }
            }).Subscribe(x =>
            {
                // y is fixed at -50 for the row; the other tweens reuse the same value so the
                // piece never jumps vertically.
                GetComponent<RectTransform>().anchoredPosition = new Vector2(x, -50f);
            });

            // Called at clicking lorvora
            this.OnPointerDownAsObservable().Subscribe(_ =>
            {
                // Taps are forwarded on every press; deciding right or wrong and ignoring repeats
                // is left to the presenter.
                this.GetPresenter().OnClickLorvora(LorvoraModel.LorvoraType);
            });

            // Move lorvora when correct lorvora is selected
            this.GetPresenter().OnCorrectLorvoraSelectedAsObservable().Where(x => x == LorvoraModel.LorvoraType).Subscribe(_ =>
            {
                // Show on front of screen
                GetComponent<RectTransform>().SetAsLastSibling();

                // Show effect
                EffectAnimator.SetTrigger(TRIGGER_NAME_SHOW_EFFECT);

                // Move in pot
                EffectAnimator.GetComponent<UnityModule.AnimationEventDispatcher.GeneralDispatcher>().OnDispatchEndAsObservable().Take(1).AsUnitObservable().Concat(Observable.Merge
                (
                    ObservableTween.Tween(GetComponent<RectTransform>().anchoredPosition.x, 0f, 1f, ObservableTween.EaseType.OutSinusoidal).Do(x =>
                    {
                        GetComponent<RectTransform>().anchoredPosition = new Vector2(x, -50f);
                    }).AsUnitObservable(),

                    ObservableTween.Tween(1f, 1.8f, 1f, ObservableTween.EaseType.Linear).Do(x =>
                    {
                        GetComponent<RectTransform>().localScale = Vector3.one * x;
                    }).AsUnitObservable()

                )).Delay(TimeSpan.FromSeconds(1)).Concat(
                    // Move out pot
                    ObservableTween.Tween(0f, -2400f, 0.5f, ObservableTween.EaseType.Linear).Do(x =>
                    {
                        GetComponent<RectTransform>().anchoredPosition = new Vector2(x, -50f);
                    }).AsUnitObservable()

                ).Subscribe().AddTo(this);

            }).AddTo(this);

            // hide lorvora when incorrect lorvora is selected
            this.GetPresenter().OnCorrectLorvoraSelectedAsObservable().Where(x => x != LorvoraModel.LorvoraType).SelectMany(_ =>
            {
                return ObservableTween.Tween(1f, 0f, 0.5f, ObservableTween.EaseType.Linear);

            }).Subscribe(x =>
            {
                GetComponentsInChildren<Image>().ToList().ForEach(image =>
                {
                    // Colour is set to white with the tweened alpha, so any tint set on these
                    // images is lost.
                    image.color = new Color(1f, 1f, 1f, x);
                });

            }).AddTo(this);
        }
    }
}
