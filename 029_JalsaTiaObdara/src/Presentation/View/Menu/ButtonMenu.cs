/*
 * A menu button tied to one MenuType chosen in the inspector. Events are re-activated only when
 * the Menu Show timeline's behaviour stops, so input stays blocked during the intro. A
 * pointer-down blocks events, logs the tap, stores the selected type in the presenter and plays
 * that type's timeline.
 */
using System;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Application.Enumerate;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using JalsaTia.Obdara.Application.Enumerate.Menu;
using JalsaTia.Obdara.Application.Presenter;
using Debug = UnityEngine.Debug;
using JalsaTia.Obdara.Utility;

namespace JalsaTia.Obdara.Presentation.View.Menu
{
    [RequireComponent(typeof(Image))]
    public class ButtonMenu : UIBehaviour, IButtonView
    {
        // Inspector

        [SerializeField]
        MenuType menuType;

        MenuType MenuType
           => this.menuType;

        // Life cycle

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(true);

            this.GetPresenter()
            .GetPlayableDirector(TimelineName.Menu.Show)
            .OnBehaviourStopAsObservable()
            .Subscribe(_ =>
            {
                // Until this runs, the Controller's Deactivate call keeps the buttons from taking
                // input.
                EventActivator.Instance.Activate();
            }).AddTo(this);

            // 選択したタイムラインの再生
            this.OnPointerDownAsObservable()
            .Subscribe(_ =>
            {
                // Deactivating first stops other buttons from starting a second selection while
                // this one plays.
                EventActivator.Instance.Deactivate();

                FirebaseAnalytics.Instance.LogEventTap("menu", $"menu_{MenuType.ToString().CamelToSnake()}");

                // The selection is stored before Play, so it is already set while the timeline
                // runs.
                this.GetPresenter().SetSelectedMenuType(this.MenuType);

                this.GetPresenter().GetPlayableDirectorByMenuType(this.MenuType).Play();
            })
            .AddTo(this);
        }
    }
}
