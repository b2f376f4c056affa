/*
 * Finish button for the eating scene, starting with global input off. A finish event with a count
 * above zero shows it and unlocks a press-then-tap that logs a done tap and finishes the scene. A
 * kaedama start with a count above one hides it.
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
    ///     終了ボタン
    /// </summary>
    public class ButtonDone : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler();
            EventActivator.Instance.Deactivate();

            // After the first positive finish, every press arms one tap, so this handler is not
            // limited to a single run.
            this.OnPointerDownAsObservable()
                .SkipUntil(this.GetPresenter().OnFinishEatAsObservable.Where(x => x > 0))
                .SelectMany(__ => this.TapAsObservable().First())
                .Subscribe(__ =>
                {
                    Common.FirebaseAnalytics.Utility.FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap(
                        this.GetPresenter().AnalyticsSceneName, "done");
                    this.GetPresenter().FinishScene();
                })
                .AddTo(this);

            // A count of one or less leaves the button as it is.
            this.GetPresenter().OnStartKaedamaAsObservable
                .Where(x => x > 1)
                .Subscribe(_ => { GetComponent<Animator>().SetTrigger("Hide"); })
                .AddTo(this);

            this.GetPresenter().OnFinishEatAsObservable
                .Where(x => x > 0)
                .Subscribe(_ => { GetComponent<Animator>().SetTrigger("Show"); })
                .AddTo(this);
        }
    }
}
