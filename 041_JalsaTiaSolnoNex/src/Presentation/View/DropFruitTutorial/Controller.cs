/*
 * Tutorial scene start-up. After base start-up it deactivates the event activator and logs the
 * show event. It subscribes so the presenter unloads the scene when the Hide timeline stops, then
 * plays the Show timeline. The Hide timeline is not played here.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;
using JalsaTia.SolnoNex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using UnityEngine;

namespace JalsaTia.SolnoNex.Presentation.View.DropFruitTutorial
{
    public class Controller : Controller<Controller, DropFruitTutorialPresenter, DropFruitTutorialPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            //シーン切り替え中にタップされるのを防ぐ
            Singleton<EventActivator>.Instance.Deactivate();

            FirebaseAnalytics.Instance.LogEventShow("drop_fruit_tutorial");

            //タイムラインの再生が終わったら画面を閉じる
            this.GetPresenter().GetPlayableDirector(TimelineName.DropFruitTutorial.Hide)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => Presenter.UnloadScene());

            //タイムライン
            this.GetPresenter().GetPlayableDirector(TimelineName.DropFruitTutorial.Show)
                .Play();
        }
    }
}
