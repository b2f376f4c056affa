/*
 * Kaedama button for the eating scene, starting with global input off. Any finish event, whatever
 * its count, unlocks a press-then-tap that logs a kaedama tap and requests kaedama. Every kaedama
 * start hides it. On finish it reappears at one of two spots, depending on whether the count is
 * zero.
 */
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Velnedex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.Eat
{
    /// <summary>
    ///     替え玉の完了ボタン
    /// </summary>
    public class ButtonKaedama : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler();
            EventActivator.Instance.Deactivate();

            // Unlike ButtonDone, SkipUntil uses the unfiltered stream, so a finish with count zero
            // also unlocks presses.
            this.OnPointerDownAsObservable()
                .SkipUntil(this.GetPresenter().OnFinishEatAsObservable)
                .SelectMany(__ => this.TapAsObservable().First())
                .Subscribe(__ =>
                {
                    Common.FirebaseAnalytics.Utility.FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap(
                        this.GetPresenter().AnalyticsSceneName, "kaedama");
                    this.GetPresenter().Kaedama();
                })
                .AddTo(this);

            this.GetPresenter().OnStartKaedamaAsObservable
                .Subscribe(_ => { GetComponent<Animator>().SetTrigger("Hide"); })
                .AddTo(this);

            this.GetPresenter().OnFinishEatAsObservable
                .Where(x => x > 0)
                .Subscribe(_ =>
                {
                    // Positive count: the done button shows on the same condition, and this one
                    // sits left at x -450.
                    transform.localPosition = new Vector2(-450, -420);
                    GetComponent<Animator>().SetTrigger("Show");
                })
                .AddTo(this);

            this.GetPresenter().OnFinishEatAsObservable
                .Where(x => x == 0)
                .Subscribe(_ =>
                {
                    // Zero count: the done button gets no Show trigger, so this one is centred at
                    // x 0.
                    transform.localPosition = new Vector2(0, -420);
                    GetComponent<Animator>().SetTrigger("Show");
                })
                .AddTo(this);
        }
    }
}
