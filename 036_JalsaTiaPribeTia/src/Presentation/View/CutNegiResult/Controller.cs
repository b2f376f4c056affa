/*
 * Sets up the result screen at start. It plays the main music at normal pitch, logs the screen and
 * the negi score to analytics, and registers the advertise action with the replay and finish click
 * handlers. The result starts 0.1 seconds later. When the presenter reports the result finished,
 * it logs the finish screen and loads the finish advertise scene.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Presentation.Presenter;
using JalsaTia.PribeTia.Utilty;
using UniRx;

namespace JalsaTia.PribeTia.Presentation.View.CutNegiResult
{
    public class Controller : Controller<Controller, CutNegiResultPresenter, CutNegiResultPresenter.Factory>
    {
        protected override void OnStart() {
            base.OnStart();
            {
                Presenter.MusicUseCase.Play(MusicName.Main, true, true);
                // Pitch 1 plays the music at normal speed and pitch.
                Presenter.MusicUseCase.SetPitch(1f);

                FirebaseAnalytics.Instance.LogEventShow(Presenter.AnalyticsSceneName);
                FirebaseAnalytics.Instance.LogEventScore(Presenter.AnalyticsSceneName, Presenter.ScoreUserCase.GetNegiScore());
                // Only the first evaluation value is logged; later ones are ignored.
                Presenter.OnEvaluationAsObservable()
                    .Take(1)
                    .Subscribe(x =>
                    {
                        FirebaseAnalytics.Instance.LogEventEvaluation(Presenter.AnalyticsSceneName, x);
                    }).AddTo(this);
                Presenter.RegisterAdvertiseAction(
                    "pribetia_finish",
                    () => { },
                    Presenter.OnButtonReplayClick,
                    Presenter.OnButtonFinishClick,
                    FirebaseAnalytics.Instance.GetPavilionName(),
                    "finish_negi");
                // Delays ResultStart by 0.1 seconds so it runs after this start-up finishes. AddTo
                // cancels the call if the controller is destroyed first.
                Observable.Return(Unit.Default)
                    .Delay(System.TimeSpan.FromSeconds(0.1f))
                    .Subscribe(_ =>
                    {
                        Presenter.ResultStart();
                    }).AddTo(this);
                Presenter.OnFinishResultAsObservable()
                    .Subscribe(_ =>
                    {
                        FirebaseAnalytics.Instance.LogEventShow(Presenter.AnalyticsFinishSceneName);
                        Presenter.LoadFinishAdvertiseScene();
                    }).AddTo(this);
            }
        }
    }
}
