/*
 * Player-count button on the player-select screen. Each pointer-down logs a tap tagged with
 * PlayerCount, deactivates input through the event activator and stores the choice in the
 * player-select presenter. It then plays the select timeline, bound to this button's object, and
 * moves to character select when that timeline stops.
 */
using System;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter.PlayerSelect;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Solbevio.Application.Enumerates;
using UnityEngine.Playables;
using JalsaTia.Solbevio.Data.Entity;
using UniRx.Triggers;
using UnityModule.Playables;
using UnityModule;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Solbevio.Utility;

namespace JalsaTia.Solbevio.Presentation.View.PlayerSelect {
    public class ButtonSelectPlayerCount : UIBehaviour, IButtonView {
        /// <summary>
        /// Set per button in the inspector. For example, 2 gives the analytics label player2 and is
        /// passed as-is to SelectPlayer.
        /// </summary>
        public int PlayerCount;

        [SerializeField] GameObject selectPlayableDirector;

        GameObject SelectPlayableDirector { get { return this.selectPlayableDirector; } }

        protected override void Start() {
            base.Start();

            this.RegisterEventActivationHandler(true);


            // Select runs directly on every pointer-down, with no First and no tap animation,
            // unlike the back button.
            this.OnPointerDownAsObservable().Subscribe(_ => {
                this.Select();
            }).AddTo(this);
        }

        void Select() {
            FirebaseAnalytics.Instance.LogEventTap("player_select", $"player{this.PlayerCount}");

            EventActivator.Instance.Deactivate();

            var playerSelectPresenter = this.GetPresenter<PlayerSelectPresenter>();

            playerSelectPresenter.SelectPlayer(PlayerCount);

            var tl = this.GetPresenter().GetPlayableDirector<TimelineName.PlayerSelect, TimelineEntity.PlayerSelect>(TimelineName.PlayerSelect.Select);

            // Binds the playable asset named Select to this button's object, so the one shared
            // timeline animates whichever button was pressed.
            tl.SetReferenceValueByPlayableAssetName("Select", SelectPlayableDirector);

            tl.OnBehaviourStopAsObservable().Subscribe(_ => {
                playerSelectPresenter.Transit(SceneNameExtension.ToFullQualifiedName(SceneName.CharacterSelect));
            }).AddTo(this);

            tl.Play();
        }
    }
}
