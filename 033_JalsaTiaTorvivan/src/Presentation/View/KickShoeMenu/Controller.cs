/*
 * Entry point of the kick-shoe menu scene: on start it logs the screen, turns input events on,
 * loads the presenter and plays the show-menu timeline. Buttons in the scene reach this presenter
 * through ViewExtension. ButtonCharacter registers its activation only when this same timeline
 * stops, so the timeline has to be played here.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
using UniRx;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Torvivan.Domain.Enumerates.KickShoeMenu;
using JalsaTia.Torvivan.Domain.Enumerates;
using UniRx.Triggers;
using JalsaTia.Torvivan.Utility;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Domain.Enumerates.KickShoe;
using JalsaTia.Torvivan.Data.Entity;

namespace JalsaTia.Torvivan.Presentation.View.KickShoeMenu
{
    /// <summary>
    /// [View] キックシューメニュー用コントローラ
    /// </summary>
    public class Controller : CAFU.Core.Presentation.View.Controller<Controller, KickShoeMenuPresenter, KickShoeMenuPresenter.Factory>
    {
        /// <summary>
        /// 生成時に一度だけ呼ばれるメソッド
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            FirebaseAnalytics.Instance.LogEventShow("kick_shoe_menu");
            EventActivator.Instance.Activate();

            Presenter.Load();

            // メニュー文言表示
            var menu = Presenter.GetPlayableDirector<TimelineName.KickShoeMenu, TimelineEntity.KickShoeMenu>(TimelineName.KickShoeMenu.ShowMenu);
            menu.OnBehaviourStopAsObservable()
                .Subscribe(_ => { }).AddTo(this);
            menu.Play();
        }
    }
}
