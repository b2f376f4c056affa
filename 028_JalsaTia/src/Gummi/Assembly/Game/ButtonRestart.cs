/*
 * Retry button on the game screen. A pointer-down deactivates events and logs a retry tap with the
 * package id and wave. It then sets StopGame and triggers the Pump animation. OnEndPump restarts
 * the game through the game manager and only then clears StopGame.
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

    public class ButtonRestart : UIBehaviour, IAnimatorAccessor {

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
                "retry",
                new FirebaseAnalytics.Parameter("package_id", (long)JalsaTia.Gummi.Model.Manager.Instance.SelectedPackage.Id),
                new FirebaseAnalytics.Parameter("stage_id", (long)Singleton<Manager.Game>.Instance.Stage.Wave)
            );
            Root.Instance.StopGame = true;
            this.Animator().SetTrigger("Pump");
        }

        public void OnEndPump() {
            // Restart runs before StopGame is cleared, so the game stays stopped while it is
            // rebuilt.
            Singleton<Manager.Game>.Instance.Restart();
            Root.Instance.StopGame = false;
        }
    }
}
