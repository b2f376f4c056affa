/*
 * Entry controller of the character-select scene. On start it logs the screen view, turns input
 * back on through the shared EventActivator, plays the title music, loads and starts the
 * presenter, and plays the Show timeline. ViewExtention gives every IView a GetPresenter shortcut
 * to this controller's presenter, which the other character-select views use.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Presentation.Presenter.CharacterSelect;
using JalsaTia.Solbevio.Utility;
using UniRx;
using UnityModule;

namespace JalsaTia.Solbevio.Presentation.View.CharacterSelect {
    public class Controller : Controller<Controller, CharacterSelectPresenter, CharacterSelectPresenter.Factory> {

        protected override void OnStart() {

            base.OnStart();

            // ReSharper disable once IdentifierTypo
            FirebaseAnalytics.Instance.LogEventShow("character_select");

            // Undoes the Deactivate that ButtonCharacterFixed calls on the same singleton when a
            // choice is confirmed.
            Singleton<EventActivator>.Instance.Activate();

            this.GetPresenter().PlayMusic(MusicName.Title);

            // Load is called before Start. The IDisposable that Start returns is tied to this
            // controller's lifetime through AddTo.
            this.GetPresenter<CharacterSelectPresenter>().Load();

            this.GetPresenter<CharacterSelectPresenter>().Start()
                .AddTo(this);

            // DraggableCharacter and Guide wait for this director to stop before they enable
            // dragging and show the guide.
            var animator = this.GetPresenter().GetPlayableDirector(TimelineName.CharacterSelect.Show);
            animator.Play();

        }

    }

    public static class ViewExtention {

        /// <summary>
        /// Ignores the view argument and reads the static Controller.Instance, so it depends on
        /// that instance being set.
        /// </summary>
        public static CharacterSelectPresenter GetPresenter(this IView view) {

            return Controller.Instance.Presenter;

        }

    }

}
