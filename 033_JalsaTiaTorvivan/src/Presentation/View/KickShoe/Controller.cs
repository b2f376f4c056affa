/*
 * Sets up and sequences the kick-shoe scene. On start it logs a screen-show event, plays the main
 * music, loads data and begins the tutorial. When the tutorial unloads, it activates events and
 * plays the start timeline, which switches to the kick music when it stops. A human kick plays a
 * random fly voice. After the second OnPutShoe it waits three seconds, saves the result and moves
 * to the result screen. It also exposes its presenter to every view in the scene.
 */
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Advertise;
using JalsaTia.Torvivan.Data.Entity;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Domain.Enumerates.KickShoe;
using static JalsaTia.Torvivan.Domain.Enumerates.TimelineName;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Torvivan.Presentation.Presenter.Common;
using JalsaTia.Torvivan.Utility;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Playables;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.KickShoe
{
    public class Controller : Controller<Controller, KickShoePresenter, KickShoePresenter.Factory>
    {
        /// <summary>
        /// Pool of voice clips; one is picked by the random SE player on each human kick.
        /// </summary>
        [SerializeField] private List<AudioSource> _flyVoices = default;
        /// <summary>
        /// Parallel to _comPlayerScripts: the same index must refer to the same opponent's object
        /// and script.
        /// </summary>
        [SerializeField] private List<GameObject> _comPlayers = default;
        [SerializeField] private List<ComPlayerShoe> _comPlayerScripts = default;
        protected override void OnStart()
        {
            base.OnStart();
            JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow(
                "kick_shoe");

            this.GetPresenter().PlayMusic(Domain.Enumerates.MusicName.Main);
            this.GetPresenter().Load();
            this.GetPresenter().BeginTutorial();

            var directorForStart = this.GetPresenter().GetPlayableDirector(TimelineName.KickShoe.Start);
            this.GetPresenter()
                .OnUnloadTutorialAsObservable()
                .Subscribe(_ =>
                {
                    // Events stay inactive until the tutorial is gone, and the start timeline only
                    // plays after that.
                    Singleton<EventActivator>.Instance.Activate();
                    directorForStart.Play();
                })
                .AddTo(this);

            directorForStart
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => this.GetPresenter().PlayMusic(MusicName.KickShoe))
                .AddTo(this);

            this.GetPresenter().OnKicked
                .Where(t => t == PlayerType.Human)
                .Subscribe(_ =>
                {
                    this.GetPresenter<IRandomSePlayable>().Play(_flyVoices);
                })
                .AddTo(this);

            // One event is expected from each shoe, so Skip(1) ignores the first landing and acts
            // on the second. Take(1) then guarantees a single save and transition even if more
            // events arrive during the 3-second delay.
            this.GetPresenter().OnPutShoe
                .Skip(1)
                .Delay(System.TimeSpan.FromSeconds(3))
                .Take(1)
                .Subscribe(_ =>
                {
                    this.GetPresenter().SaveResult();
                    this.GetPresenter().TransitionToResult();
                })
                .AddTo(this);
            EnableComPlayer();
        }

        /// <summary>
        /// Switches on exactly one opponent, chosen by the presenter's index into both lists. An
        /// index past either list's end throws.
        /// </summary>
        private void EnableComPlayer()
        {
            int characterIndex = this.GetPresenter().GetComPlayerCharacterIndex();
            _comPlayerScripts[characterIndex].enabled = true;
            _comPlayers[characterIndex].SetActive(true);
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// Every IView in this namespace reaches the scene presenter through the Controller
        /// singleton, so views depend on Controller.Instance being set before they call this.
        /// </summary>
        public static KickShoePresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
