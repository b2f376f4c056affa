/*
 * Chooses the kick-shoe result timeline from saved flight distances, keeps the human best record,
 * and moves on to a wash scene or back to the menu. Distances are read from the fly-distance store
 * under per-player keys, which is the same path KickShoePresenter.SaveResult writes to. The best
 * record is kept in that store under its own key. The constructor builds a table of timeline names
 * indexed by outcome, new-record flag and character. GetDirectorFromResult works out those three
 * indexes and looks up the director. Load reads both stores from their save paths before the other
 * methods read entities from them.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.KeyValueStore.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Torvivan.Data.Entity;
using static JalsaTia.Torvivan.Data.Entity.TimelineEntity;
using KickShoe = JalsaTia.Torvivan.Domain.Enumerates.KickShoe;
using JalsaTia.Torvivan.Domain.Constants;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Domain.UseCase;
using JalsaTia.Torvivan.Presentation.Presenter.Common;
using System.Collections.Generic;
using UnityEngine.Playables;

namespace JalsaTia.Torvivan.Presentation.Presenter
{
    public class KickShoeResultPresenter : ITimelinePresenter<TimelineName.KickShoeResult, KickShoeResult>, IDistanceKvsAccessible, IDifficultyKvsAccessible, IMusicPresenter<MusicName>
    {
        /// <summary>
        /// Shape is [2][2][3]: the outer group 0 holds the Win names and group 1 the Lose names;
        /// inner list 0 holds the New variants and list 1 the plain ones; the last index runs
        /// Squirrel, Rabbit, Bear, the same order the menu maps to Easy, Normal and Hard.
        /// </summary>
        private readonly List<List<List<TimelineName.KickShoeResult>>> _timelineNames;

        public KickShoeResultPresenter()
        {
            // NOTE: C#.7.0 以下ではリストにリストのシリアライズができない.
            // https://stackoverflow.com/questions/3711676/serializing-list-of-list
            _timelineNames = new List<List<List<TimelineName.KickShoeResult>>>();
            _timelineNames.Add(new List<List<TimelineName.KickShoeResult>>());
            _timelineNames[0].Add(new List<TimelineName.KickShoeResult>
            {
                TimelineName.KickShoeResult.SquirrelWinNew,
                TimelineName.KickShoeResult.RabbitWinNew,
                TimelineName.KickShoeResult.BearWinNew
            });
            _timelineNames[0].Add(new List<TimelineName.KickShoeResult>
            {
                TimelineName.KickShoeResult.SquirrelWin,
                TimelineName.KickShoeResult.RabbitWin,
                TimelineName.KickShoeResult.BearWin
            });
            _timelineNames.Add(new List<List<TimelineName.KickShoeResult>>());
            _timelineNames[1].Add(new List<TimelineName.KickShoeResult> {
                TimelineName.KickShoeResult.SquirrelLoseNew,
                TimelineName.KickShoeResult.RabbitLoseNew,
                TimelineName.KickShoeResult.BearLoseNew
            });
            _timelineNames[1].Add(new List<TimelineName.KickShoeResult> {
                TimelineName.KickShoeResult.SquirrelLose,
                TimelineName.KickShoeResult.RabbitLose,
                TimelineName.KickShoeResult.BearLose
            });
        }

        private KickShoeUseCase KickShoeUseCase { get; set; }

        public ITimelineUseCase<TimelineName.KickShoeResult, KickShoeResult> TimelineUseCase { get; private set; }

        public IKeyValueUseCase FlyDistanceKeyValueUseCase { get; set; }

        public IKeyValueUseCase DifficultyKeyValueUseCase { get; set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        private WashSceneUseCase WashSceneUseCase { get; set; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public void Load()
        {
            FlyDistanceKeyValueUseCase.Load();
            DifficultyKeyValueUseCase.Load();
        }

        public PlayableDirector GetDirectorFromResult()
        {
            var resPlayerDistance = GetResult(KickShoe.PlayerType.Human);
            var resComDistance = GetResult(KickShoe.PlayerType.Computer);
            // The comparison is strict, so equal distances do not count as a loss.
            var isPlayerLost = resPlayerDistance < resComDistance;

            var bestRecord = GetBestRecord();

            // Both sides are compared after display conversion, so two raw distances that convert
            // to the same display value do not make a new record. A missing best record reads as
            // 0.
            var isNewRecord = (KickShoeUseCase.ConvertToDisplayDistance(resPlayerDistance)
                               > KickShoeUseCase.ConvertToDisplayDistance(bestRecord));

            // The saved difficulty is used directly as the character index, so a value outside 0
            // to 2 makes the lookup throw ArgumentOutOfRangeException.
            var difficulty = this.GetDifficulty();

            var resultIndex = isPlayerLost ? 0 : 1;
            // A new record selects the inner list 0, which holds the New variants; otherwise list
            // 1 is used.
            var isNewRecordIndex = isNewRecord ? 0 : 1;
            var characterindex = difficulty;

            // Indexes are applied in the order outcome, new-record flag, character; for example
            // [1][0][2] is BearLoseNew.
            var timelineName = _timelineNames[resultIndex][isNewRecordIndex][characterindex];
            return this.GetPlayableDirector(timelineName);
        }

        public float GetDisplayResult(KickShoe.PlayerType type)
        {
            var distance = GetResult(type);
            return KickShoeUseCase.ConvertToDisplayDistance(distance);
        }

        private float GetResult(KickShoe.PlayerType type)
        {
            // The key comes from the player type through the same helper the game scene uses when
            // saving, so both scenes read and write one entry per player.
            var key = this.GetDistanceSaveKey(type);
            var entity = FlyDistanceKeyValueUseCase.GetEntity<FlyDistanceEntity>(key);
            FlyDistanceKeyValueUseCase.SetEntity(key, entity);
            return entity.Distance;
        }

        /// <summary>
        /// This compares raw distances, while GetDirectorFromResult compares display values, so the
        /// two checks can give different answers when raw values differ but display values match.
        /// </summary>
        public bool NeedUpdateRecord()
        {
            var bestRecord = GetBestRecord();
            var distance = GetResult(KickShoe.PlayerType.Human);
            return distance > bestRecord;
        }

        private float GetBestRecord()
        {
            var key = Constants.FLY_DISTANCE_SAVE_KEY_BEST_RECORD;
            var entity = FlyDistanceKeyValueUseCase.GetEntity<FlyDistanceEntity>(key);
            // With no saved record the best is 0, so any positive human distance counts as higher.
            return entity?.Distance ?? 0.0f;
        }

        /// <summary>
        /// This overwrites the best record with the human distance without comparing the two;
        /// NeedUpdateRecord is the check for whether it is higher. It saves at once.
        /// </summary>
        public void UpdateRecord()
        {
            var distance = GetResult(KickShoe.PlayerType.Human);
            var entity = new FlyDistanceEntity(distance);
            var key = Constants.FLY_DISTANCE_SAVE_KEY_BEST_RECORD;
            FlyDistanceKeyValueUseCase.SetEntity(key, entity);
            FlyDistanceKeyValueUseCase.Save();
        }

        public void ToNextScene()
        {
            // The wash scene is picked at random by the use case, so repeated calls can lead to
            // different scenes.
            var nextSceneName = WashSceneUseCase.GetRandomWashSceneName();
            var nextSceneNameWithPrefix = nextSceneName.GetFullQualifiedSceneName();
            TransitionUseCase.Transition(nextSceneNameWithPrefix);
        }

        public void ToPrevScene()
        {
            // Going back always returns to the kick-shoe menu scene.
            var nextSceneName = SceneName.KickShoeMenu;
            var nextSceneNameWithPrefix = nextSceneName.GetFullQualifiedSceneName();
            TransitionUseCase.Transition(nextSceneNameWithPrefix);
        }

        public class Factory : DefaultPresenterFactory<KickShoeResultPresenter>
        {
            protected override void Initialize(KickShoeResultPresenter instance)
            {
                base.Initialize(instance);
                // Each presenter instance gets its own use cases, and both key-value stores open
                // the same paths that the game and menu presenters use.
                instance.KickShoeUseCase = new KickShoeUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.KickShoeResult, KickShoeResult>.Factory().Create();
                instance.FlyDistanceKeyValueUseCase = new DefaultKeyValueUseCase.Factory()
                    .Create(Constants.FLY_DISTANCE_SAVE_PATH);
                instance.DifficultyKeyValueUseCase = new DefaultKeyValueUseCase.Factory()
                    .Create(Constants.SELECTED_DIFFICULTY_SAVE_PATH);
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.WashSceneUseCase = new WashSceneUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
            }
        }
    }
}
