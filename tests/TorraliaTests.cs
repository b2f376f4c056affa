/*
 * Tests the Torralia balloon quiz, both as a whole round and in its parts. The full round goes
 * from the game scene through scoring to the reward stamp; the smaller tests cover the two-balloon
 * answer rule, score bands and streaks, and balloon preselection. Scene data is loaded as JSON
 * assets through World.Asset. Timeline stores are filled by Timelines before any presenter that
 * plays them is created. Cached use cases are dropped with Factory<T>.Destroy so the next Create
 * does not return one left over from another test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Utility;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Common.Projects.Data.Entity;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Data.Entity;
using JalsaTia.Torralia.Domain.Model;
using JalsaTia.Torralia.Domain.UseCase;
using JalsaTia.Torralia.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityModule.ContextManagement;
using Xunit;
using Engine = StandIn.Engine;
using Stores = JalsaTia.Torralia.Data.DataStore.TimelineDataStore;

/// <summary>
/// xUnit runs the tests of one collection one at a time, so two tests never touch the shared
/// Engine, scene history and factory singletons at once.
/// </summary>
[Collection("Engine")]
public class TorraliaTests
{
    // The scene's timelines, one director per name, as the scene file holds them.
    static void Timelines<TEnum, TEntity>(CAFU.Timeline.Data.DataStore.TimelineDataStore<TEnum, TEntity> store) where TEntity : CAFU.Timeline.Data.Entity.TimelineEntity<TEnum>, new()
    {
        // Each value of TEnum gets its own entity with a PlayableDirector on a new GameObject, so
        // every timeline name the presenter asks for is present.
        foreach (TEnum name in Enum.GetValues(typeof(TEnum)))
            store.TimelineEntityList.Add(new TEntity { Name = name, PlayableDirector = new GameObject().AddComponent<PlayableDirector>() });
    }

    /// <summary>
    /// The arguments become the correct items and 1 and 4 the incorrect ones, so Quiz(2, 3, 5) has
    /// three correct items against two incorrect.
    /// </summary>
    static QuizModel Quiz(params int[] correct) => new QuizModel(0, 2, 5, null, correct, new[] { 1, 4 });

    [Fact]
    public void Two_correct_balloons_score_and_when_time_is_up_the_score_earns_a_stamp()
    {
        // Clears the engine, selects the Torralia project and drops the cached use cases, so they
        // are rebuilt from the assets loaded below.
        Engine.Reset();
        ContextManager.CurrentProject = ProjectContextEntityList.Instance.GetProjectContext(ProjectName.Torralia);
        Factory<GameUseCase>.Destroy();
        Factory<StageUseCase>.Destroy();
        Factory<ScoreUseCase>.Destroy();
        Factory<TransitionUseCase>.Destroy();
        World.Asset<StageEntityList>("{\"list\":[{\"preselectedCount\":0}]}");
        // The one quiz asks for 5: items 2 and 3 are correct (2 + 3 = 5), and 1 and 4 are not.
        World.Asset<QuizEntityList>("{\"list\":[{\"maximumDifficultyLevel\":2,\"answer\":5,\"correctItems\":[2,3],\"incorrectItems\":[1,4]}]}");
        World.Asset<NumberVoicePairEntityList>("{\"list\":[{\"key\":5}]}");
        World.Asset<GameLevelBalloonContentTypeEntityList>("{\"list\":[{}]}");
        // A score of 0 falls in the first band and scores from 1 to 9 in a band with timeline 1;
        // the final score of 2 lands in that second band, which the end of the test expects to
        // lead to the reward stamp scene.
        World.Asset<ScoreEntityList>("{\"list\":[{\"maximumScore\":0},{\"minimumScore\":1,\"maximumScore\":9,\"timeline\":1}]}");
        // Difficulty and stamp count are set before the presenter exists; starting the stamps at 0
        // lets the last check see exactly one new stamp.
        new GameUseCase.Factory().Create().DifficultyLevel = 1;
        new StampUseCase.Factory().Create().TotalStampCount = 0;
        Timelines(new GameObject().AddComponent<Stores.Game>());
        var game = new GamePresenter.Factory().Create();
        var scores = new List<int>();
        // Only score changes reach this list, so a wrong answer adds nothing to it.
        game.OnScoreChangeAsObservable().Subscribe(scores.Add);
        game.StartScene();
        // Rounds run right, wrong, right. Each round picks the first correct balloon, then the
        // last balloon whose Correct flag matches the round. With two correct balloons among the
        // four, that is the other correct one in a right round and an incorrect one in a wrong
        // round, so only rounds one and three score.
        foreach (var correct in new[] { true, false, true })
        {
            // A short run lets the round put up its balloons before they are read.
            Engine.Run(0.1f);
            var balloons = Enumerable.Range(0, 4).Select(game.GetBalloonItemModel).ToList();
            game.UpdateBalloonItemSelectedStatus(true, balloons.First(b => b.Correct));
            game.UpdateBalloonItemSelectedStatus(true, balloons.Last(b => b.Correct == correct));
        }
        Assert.Equal(new[] { 1, 2 }, scores);

        // 31 seconds runs the play time out; the transition use case is then allowed to switch,
        // and the result scene is expected to have been added.
        Engine.Run(31f);
        new TransitionUseCase.Factory().Create().ReadyToToggleScene();
        Engine.Run(0.2f);
        Assert.Contains("+Torralia_Result", SceneManager.History);

        // The result scene needs its own timelines before its presenter starts; with a score of 2
        // it goes on to the reward stamp scene and adds one stamp.
        Timelines(new GameObject().AddComponent<Stores.Result>());
        new ResultPresenter.Factory().Create().StartScene();
        Engine.Run(0.2f);
        Assert.Equal("+Torralia_Result_RewardStamp", SceneManager.History.Last());
        Assert.Equal(1, new StampUseCase.Factory().Create().TotalStampCount);
    }

    [Fact]
    public void An_answer_is_two_balloons_and_right_only_when_both_are_correct()
    {
        // The answer is judged when a second balloon is selected: right plus wrong gives false,
        // wrong is then deselected, and right plus other gives true.
        var answer = new QuizAnswerUseCase.Factory().Create();
        var results = new List<bool>();
        answer.AnswerAsObservable().Subscribe(results.Add);
        IBalloonItemModel right = new BalloonItemModel(true, 2, 0), other = new BalloonItemModel(true, 3, 0), wrong = new BalloonItemModel(false, 1, 0);
        answer.UpdateBalloonItemSelectedStatus(true, right);
        Assert.Empty(results);
        answer.UpdateBalloonItemSelectedStatus(true, wrong);
        answer.UpdateBalloonItemSelectedStatus(false, wrong);
        answer.UpdateBalloonItemSelectedStatus(true, other);
        Assert.Equal(new[] { false, true }, results);
        // After the right answer, selecting again or deselecting a balloon that is no longer
        // selected throws; xUnit's Throws expects exactly Exception, not a subtype.
        Assert.Throws<Exception>(() => answer.UpdateBalloonItemSelectedStatus(true, right));
        Assert.Throws<Exception>(() => answer.UpdateBalloonItemSelectedStatus(false, wrong));
    }

    [Fact]
    public void A_streak_ends_on_a_wrong_answer_and_the_score_picks_the_result_timeline()
    {
        // Rebuilds the score use case so it reads the three bands below: 0, 1 to 2 with timeline
        // 1, and 3 to 9 with timeline 3.
        Factory<ScoreUseCase>.Destroy();
        World.Asset<ScoreEntityList>("{\"list\":[{\"maximumScore\":0},{\"minimumScore\":1,\"maximumScore\":2,\"timeline\":1},{\"minimumScore\":3,\"maximumScore\":9,\"timeline\":3}]}");
        var score = new ScoreUseCase.Factory().Create();
        // With no answers the score is 0, which gives the first result timeline and no stamp
        // scene.
        Assert.Equal((TimelineName.Result.Result1, false), (score.GetTimelineNameForScore(), score.ShowRewardStampScene()));
        score.IncrementCorrectAnswerCount();
        score.IncrementCorrectAnswerCount();
        Assert.Equal((TimelineName.Result.Result2, 2), (score.GetTimelineNameForScore(), score.GetCorrectAnswersSuccessionCounter()));
        // Ending the streak keeps the total. The next correct answer makes 3 correct in all, which
        // gives the Result4 band and a stamp, while the streak restarts at 1.
        score.ResetCorrectAnswersSuccessionCounter();
        score.IncrementCorrectAnswerCount();
        Assert.Equal((TimelineName.Result.Result4, 1, true), (score.GetTimelineNameForScore(), score.GetCorrectAnswersSuccessionCounter(), score.ShowRewardStampScene()));
        score.Reset();
        Assert.Equal((0, 0), (score.GetCorrectAnswerCount(), score.GetCorrectAnswersSuccessionCounter()));
    }

    [Fact]
    public void Fewer_balloons_are_preselected_than_are_correct_and_only_correct_ones()
    {
        World.Asset<GameLevelBalloonContentTypeEntityList>("{\"list\":[{}]}");
        // Easy level with 2 balloons preselected. The quiz has three correct items, and both
        // preselected balloons are expected to be correct ones.
        var balloons = new BalloonUseCase.Factory().Create(GameLevel.Easy, 2);
        balloons.SetQuizModel(Quiz(2, 3, 5));
        var all = Enumerable.Range(0, 5).Select(balloons.GetBalloonItemModel).ToList();
        Assert.Equal(new[] { true, true }, all.Where(balloons.IsPreselectedBalloon).Select(b => b.Correct));
        // With only two correct items, two preselected balloons are not fewer than the correct
        // ones, so setting the quiz throws ArgumentException.
        Assert.Throws<ArgumentException>(() => new BalloonUseCase.Factory().Create(GameLevel.Easy, 2).SetQuizModel(Quiz(2, 3)));
    }
}
