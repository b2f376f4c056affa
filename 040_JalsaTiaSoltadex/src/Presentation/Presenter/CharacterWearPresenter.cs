/*
 * Drives the clothes-wearing sequence for the selected character. Load logs a show event, chooses
 * the boy or girl object list from PlayerPrefs, and binds each named timeline's control clip to
 * the object at the same index. Start plays the first timeline and waits for WearStethoscope to
 * stop, then additively loads the completion scene. PlayWearClothes and ObserveTimeline let
 * callers start a named timeline and watch it stop, and OnDropped logs a dropped item. Load binds
 * the objects that the timelines play, so it is needed before those timelines run.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Projects.Def;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Soltadex.Application.Enumerates;
using static JalsaTia.Soltadex.Data.Entity.TimelineEntity;
using JalsaTia.Soltadex.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.Timeline;
using UniRx;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    public class CharacterWearPresenter : IButtonTransitionPresenter, ITimelinePresenter<TimelineName.CharacterWear, CharacterWear>, IAnalyticsPresenter
    {
        public TransitionUseCase TransitionUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.CharacterWear, CharacterWear> TimelineUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }

        public string AnalyticsSceneName => "character_wear";

        public void Load(List<TimelineName.CharacterWear> timelineNames, List<GameObject> boyGameObjects, List<GameObject> girlGameObjects)
        {
            FirebaseAnalytics<Util.FirebaseAnalytics>.Instance.LogEventShow(AnalyticsSceneName);
            // A saved value of 1 means the girl, and every other value, including the default 0,
            // means the boy.
            var isBoy = PlayerPrefs.GetInt(Constants.SelectedCharacterSavePath) != 1;
            var characters = isBoy ? boyGameObjects : girlGameObjects;

            // Names and objects are paired by index, so timelineNames[i] drives characters[i]. The
            // chosen list needs at least as many items as timelineNames, or characters[i] throws
            // ArgumentOutOfRangeException.
            for (var i = 0; i < timelineNames.Count; i++)
            {
                var name = timelineNames[i];
                var director = this.GetPlayableDirector(name);

                var timeline = director.playableAsset as TimelineAsset;
                // Each timeline needs an output track named exactly "Control Track" that holds a
                // clip displayed as "ControlPlayableAsset". Otherwise First throws
                // InvalidOperationException.
                var track = timeline.GetOutputTracks().First(c => c.name.Equals("Control Track"));
                var clip = track.GetClips().First(c => c.displayName == "ControlPlayableAsset");
                var controlPlayableAsset = clip.asset as ControlPlayableAsset;
                // The clip's exposed source reference is resolved per director, so the shared
                // asset plays the object picked here. For example, with the girl saved, timeline 0
                // plays girlGameObjects[0].
                director.SetReferenceValue(controlPlayableAsset.sourceGameObject.exposedName, characters[i]);
            }
        }

        public void Start()
        {
            // Only ShowCharacter starts here. The other timelines play only when PlayWearClothes
            // is called with their name.
            PlayWearClothes(TimelineName.CharacterWear.ShowCharacter);

            // The end of the sequence is detected by WearStethoscope stopping, and Take(1) keeps
            // FinishScene from running more than once.
            var lastTimelineDirector = this.GetPlayableDirector(TimelineName.CharacterWear.WearStethoscope);
            lastTimelineDirector.OnBehaviourStopAsObservable()
                                .Take(1)
                                .Subscribe(_ => FinishScene());
        }
        public void PlayWearClothes(TimelineName.CharacterWear timelineName)
        {
            var director = this.GetPlayableDirector(timelineName);
            director.Play();
        }
        public IObservable<Unit> ObserveTimeline(TimelineName.CharacterWear timelineName)
        {
            var director = this.GetPlayableDirector(timelineName);
            // There is no Take here, so subscribers get a Unit for every stop until they dispose
            // their subscription.
            return director.OnBehaviourStopAsObservable().AsUnitObservable();
        }
        public void FinishScene()
        {
            // The additive load keeps this scene loaded under the completion scene, whose
            // presenter then transitions to the exam scene.
            RoutingUseCase.LoadScene(SceneName.CharacterWear_Complete.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
        }
        public void OnDropped(string itemName)
        {
            // The drop is logged as a show event for this scene, with the item name as the "item"
            // parameter.
            FirebaseAnalytics<Util.FirebaseAnalytics>.Instance.LogEventShow(AnalyticsSceneName, new FirebaseAnalytics<Util.FirebaseAnalytics>.Parameter("item", itemName));
        }

        #region "factory"
        public class Factory : DefaultPresenterFactory<CharacterWearPresenter>
        {
            protected override void Initialize(CharacterWearPresenter instance)
            {
                base.Initialize(instance);
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.CharacterWear, CharacterWear>.Factory().Create();
                // RoutingUseCase is what FinishScene loads the completion scene through.
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
            }
        }
        #endregion
    }
}
