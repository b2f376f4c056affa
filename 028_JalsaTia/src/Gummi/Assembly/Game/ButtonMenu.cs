/*
 * Menu button on the game screen. A pointer-down deactivates events and logs a menu tap, sending
 * the package id and the current wave as stage_id. It then stops the game, flags a confirm dialog
 * and plays the Pump animation. OnEndPump then returns to the stage scene.
 */
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using AccessorUtility;
using JalsaTia.Gummi.Manager;
using UnityModule;
using JalsaTia.Gummi.Library;

namespace JalsaTia.Gummi.Assembly.Game {

    public class ButtonMenu : UIBehaviour, IAnimatorAccessor {

        protected override void Start() {
            base.Start();
            this.RegisterEventActivationHandler(true);
            this.OnPointerDownAsObservable().Subscribe(_ => { Click(); });
        }

        public void Click() {
            Singleton<EventActivator>.Instance.Deactivate();
            FirebaseAnalytics.LogEventTap(
                "gummi",
                "game",
                "menu",
                new FirebaseAnalytics.Parameter("package_id", (long)JalsaTia.Gummi.Model.Manager.Instance.SelectedPackage.Id),
                new FirebaseAnalytics.Parameter("stage_id", (long)Singleton<Manager.Game>.Instance.Stage.Wave)
            );
            // StopGame is left true here, because nothing in this class resets it before leaving
            // for the stage scene.
            Root.Instance.StopGame = true;
            Root.Instance.showingConfirmDialog = true;
            gameObject.GetComponent<Animator>().SetTrigger("Pump");
        }

        public void OnEndPump() {
            Root.Instance.BackToStageScene();
        }

    }
}
