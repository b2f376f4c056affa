/*
 * Drives the kick-shoe game scene through KickShoeUseCase. SetDegree stores the kick angle and
 * IncrementPower raises the power, and the presenter turns a power and an angle into a rigidbody
 * force and torque. It then records an adjusted flight distance for each player type. SaveResult
 * reads the distance for Computer and then for Human, writes each one to the fly-distance store,
 * and logs each as an analytics score. Two key-value stores are opened, one at the fly-distance
 * path and one at the difficulty path, and Load reads both of them.
 */
using CAFU.Core.Presentation.Presenter;
using System;
using CAFU.KeyValueStore.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Torvivan.Data.Entity;
using static JalsaTia.Torvivan.Data.Entity.TimelineEntity;
using JalsaTia.Torvivan.Domain.Constants;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Domain.UseCase;
using JalsaTia.Torvivan.Presentation.Presenter.Common;
using JalsaTia.Torvivan.Utility;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using KickShoePlayerType = JalsaTia.Torvivan.Domain.Enumerates.KickShoe.PlayerType;

namespace JalsaTia.Torvivan.Presentation.Presenter
{
    public class KickShoePresenter : ITimelinePresenter<TimelineName.KickShoe, KickShoe>, IRandomSePlayable, IDistanceKvsAccessible, IDifficultyKvsAccessible, IMusicPresenter<MusicName>
    {
        /// <summary>
        /// These three subjects are public event channels; nothing in this class calls OnNext on
        /// them, so what they carry is decided by whoever pushes to them.
        /// </summary>
        public readonly ISubject<Unit> OnDegreeSet = new Subject<Unit>();

        public readonly ISubject<KickShoePlayerType> OnKicked = new Subject<KickShoePlayerType>();

        public readonly ISubject<Unit> OnPutShoe = new Subject<Unit>();

        private KickShoeUseCase KickShoeUseCase { get; set; }

        public ITimelineUseCase<TimelineName.KickShoe, KickShoe> TimelineUseCase { get; private set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        public IKeyValueUseCase FlyDistanceKeyValueUseCase { get; set; }

        public IKeyValueUseCase DifficultyKeyValueUseCase { get; set; }

        public IRoutingUseCase RoutingUseCase { get; private set; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public void Load()
        {
            FlyDistanceKeyValueUseCase.Load();
            DifficultyKeyValueUseCase.Load();
        }

        public void SetDegree(float degree)
        {
            KickShoeUseCase.SetDegree(degree);
        }

        public void IncrementPower()
        {
            KickShoeUseCase.IncrementPower();
        }

        public float GetPower()
        {
            return KickShoeUseCase.Power;
        }

        /// <summary>
        /// The rate is computed by the use case from the current Power, so it changes each time
        /// IncrementPower runs.
        /// </summary>
        public float GetPowerRate()
        {
            return KickShoeUseCase.GetPowerRate(KickShoeUseCase.Power);
        }

        public float GetAngle()
        {
            return KickShoeUseCase.Degree;
        }

        /// <summary>
        /// Force and torque are computed from the arguments and not from stored state, so a caller
        /// may pass GetPower and GetAngle or any other values.
        /// </summary>
        public Vector2 GetRigidbodyForce(float power, float angle)
        {
            return KickShoeUseCase.GetRigidbodyForce(power, angle);
        }

        public float GetRigidbodyTorque(float power)
        {
            return KickShoeUseCase.GetRigidbodyTorque(power);
        }

        public void SetDistance(float value, KickShoePlayerType type)
        {
            // The raw value goes through AdjustDistance first, so the use case stores the adjusted
            // value and not the value passed in.
            var adjustedDistance = KickShoeUseCase.AdjustDistance(value);
            KickShoeUseCase.SetDistance(adjustedDistance, type);
        }

        public float GetDisplayDistance(KickShoePlayerType type)
        {
            return KickShoeUseCase.GetDisplayDistance(type);
        }

        public float GetRawDistance(KickShoePlayerType type)
        {
            return KickShoeUseCase.GetRawDistance(type);
        }

        public void SaveDistance(KickShoePlayerType type, float value)
        {
            // The save key is chosen from the player type, so each type keeps its own entry, and
            // Save runs after every single write.
            var key = this.GetDistanceSaveKey(type);
            var entity = new FlyDistanceEntity(value);
            FlyDistanceKeyValueUseCase.SetEntity(key, entity);
            FlyDistanceKeyValueUseCase.Save();
        }

        public void SaveResult()
        {
            // Computer is handled before Human; each pass reads, saves and logs one player's
            // distance.
            var types = new[] { KickShoePlayerType.Computer, KickShoePlayerType.Human };

            foreach (var type in types)
            {
                var distance = GetRawDistance(type);
                SaveDistance(type, distance);

                // Only Computer gets the "com_flying_distance" trigger; every other type is logged
                // as "player_flying_distance".
                var trigger = type == KickShoePlayerType.Computer ? "com_flying_distance" : "player_flying_distance";
                // The score is the distance times 100, truncated toward zero by the cast to long;
                // for example, 12.345 becomes 1234.5 and is logged as 1234.
                SendScoreWithTrigger((long)(distance * 100), trigger);
            }
        }

        public void TransitionToResult()
        {
            var fullQualifiedSceneName = SceneName.KickShoe_Result.GetFullQualifiedSceneName();
            TransitionUseCase.Transition(fullQualifiedSceneName);
        }

        public int GetComPlayerCharacterIndex()
        {
            // The saved difficulty value is returned unchanged as the computer's character index.
            return this.GetDifficulty();
        }

        public void BeginTutorial()
        {
            var fullQualifiedSceneName = SceneName.KickShoe_Tutorial.GetFullQualifiedSceneName();
            // The tutorial is loaded additively, so the game scene stays loaded beneath it;
            // OnUnloadTutorialAsObservable signals when it goes away.
            RoutingUseCase.LoadScene(fullQualifiedSceneName, LoadSceneMode.Additive);
        }

        public IObservable<Unit> OnUnloadTutorialAsObservable()
        {
            return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.KickShoe_Tutorial).AsUnitObservable();
        }

        public void SendScoreWithTrigger(long score, string trigger)
        {
            // The event is always named "kick_shoe", and the trigger parameter tells the two
            // player scores apart.
            FirebaseAnalytics.Instance.LogEventScore<string>(
                "kick_shoe",
                score,
                new FirebaseAnalytics.Parameter("trigger", trigger)
            );
        }

        public class Factory : DefaultPresenterFactory<KickShoePresenter>
        {
            protected override void Initialize(KickShoePresenter instance)
            {
                base.Initialize(instance);

                instance.KickShoeUseCase = new KickShoeUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.KickShoe, KickShoe>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                // Each store is a separate instance with its own save path, so Load and Save on
                // one do not touch the other.
                instance.FlyDistanceKeyValueUseCase = new DefaultKeyValueUseCase.Factory()
                    .Create(Constants.FLY_DISTANCE_SAVE_PATH);
                instance.DifficultyKeyValueUseCase = new DefaultKeyValueUseCase.Factory()
                    .Create(Constants.SELECTED_DIFFICULTY_SAVE_PATH);

                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
            }
        }
    }
}
