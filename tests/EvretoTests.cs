/*
 * Drives Evreto's use cases, presenters and views through the simulated Engine and checks what
 * they leave behind. It covers which game scene each round opens, how the best score is saved and
 * read back, which scene a game type names, how the timer counts, pauses and reports overtime, and
 * that the luggage game pauses. Tests that touch shared state first reset the Engine or destroy
 * the factory-held instance they will build, so that nothing an earlier test left there decides
 * the result.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CAFU.Core.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain;
using JalsaTia.Evreto.Domain.Repository;
using JalsaTia.Evreto.Domain.UseCase;
using JalsaTia.Evreto.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using Xunit;
using Engine = StandIn.Engine;
using StartTimelines = JalsaTia.Evreto.Data.DataStore.TimelineDataStore.Start;
using LuggageTimelines = JalsaTia.Evreto.Data.DataStore.TimelineDataStore.Luggage;
using Luggage = JalsaTia.Evreto.Presentation.View.Luggage;

/// <summary>
/// xUnit runs the classes of one collection one after another, so no two tests in the "Engine"
/// collection use the Engine or the shared factories at the same time.
/// </summary>
[Collection("Engine")]
public class EvretoTests
{
    [Fact]
    public void Three_rounds_from_the_counter_open_each_ground_job_once()
    {
        Engine.Reset();
        // The repository is dropped so the three rounds start from no earlier game choice.
        Factory<GameRepository>.Destroy();
        var opened = new List<string>();
        // Each pass plays one round in order: the start presenter starts its scene, 0.2 simulated
        // seconds let its show timeline run, the transition toggles to the dealt game, and another
        // 0.2 seconds let it load. The newest "+Evreto_" entry of the scene history is the game
        // opened.
        for (var round = 0; round < 3; round++)
        {
            // The start scene's show timeline (each round's scene is unloaded with what it holds).
            new GameObject().AddComponent<StartTimelines>().TimelineEntityList.Add(new TimelineEntity.Start { Name = TimelineName.Start.Show, PlayableDirector = new GameObject().AddComponent<PlayableDirector>() });
            new CounterPresenter.Factory().Create();
            new StartPresenter.Factory().Create().StartScene();
            Engine.Run(0.2f);
            new TransitionUseCase.Factory().Create().ReadyToToggleScene();
            Engine.Run(0.2f);
            opened.Add(SceneManager.History.Last(x => x.StartsWith("+Evreto_")));
        }
        // Sorting removes the order of the rounds, so three rounds must open Cleaning, Handling
        // and Luggage one time each, and a repeat fails.
        Assert.Equal(new[] { "+Evreto_Cleaning", "+Evreto_Handling", "+Evreto_Luggage" }, opened.OrderBy(x => x));
    }

    [Fact]
    public void A_score_is_a_record_only_above_the_best_and_the_saved_best_outlasts_the_scene()
    {
        var saved = Path.Combine(Application.persistentDataPath, Constants.PATH_HIGHEST_SCORE);
        // Deleting the saved file makes this a first play, whatever an earlier run stored.
        if (File.Exists(saved)) File.Delete(saved);
        Factory<ScoreUseCase>.Destroy();
        var score = new ScoreUseCase.Factory().Create();
        Assert.True(score.IsFirstPlay());
        score.SetScore(5);
        Assert.True(score.IsNewRecord());
        score.SaveNewRecord();
        // Once 5 is saved, the same 5 is no longer a record, because only a score above the best
        // counts.
        Assert.False(score.IsNewRecord());
        score.SetScore(3);
        score.SaveNewRecord();
        // Destroying and recreating the use case makes the next reading come from what was saved.
        // It reports 3, the last score saved, and no longer a first play.
        Factory<ScoreUseCase>.Destroy();
        var next = new ScoreUseCase.Factory().Create();
        Assert.Equal((3, false), (next.GetHighestScore(), next.IsFirstPlay()));
    }

    [Fact]
    public void The_dealt_game_names_its_scene_and_an_unknown_one_none()
    {
        var games = new GameRepository.Factory().Create();
        var sample = new SampleGameUseCase.Factory().Create();
        games.GameType = GameType.Handling;
        Assert.Equal("Evreto_Handling", sample.GetSceneName());
        // GetSceneName follows the repository's GameType, which is set directly here; for
        // (GameType)3 it gives null instead of a scene name.
        games.GameType = (GameType)3;
        Assert.Null(sample.GetSceneName());
    }

    [Fact]
    public void The_timer_counts_game_time_stands_while_paused_and_reports_overtime_each_frame()
    {
        Engine.Reset();
        Factory<TimerUseCase>.Destroy();
        var timer = new TimerUseCase.Factory().Create();
        int started = 0, over = 0;
        timer.OnTimerStartAsObservable().Subscribe(_ => started++);
        timer.OnTimerOverAsObservable().Subscribe(_ => over++);
        timer.Start();
        Engine.Run(30f);
        // After 30 running seconds the timer is paused. The value read here must not change over
        // the next 40 paused seconds, and no overtime has been reported yet.
        timer.Pause();
        var paused = timer.GetTimerValue();
        Engine.Run(40f);
        Assert.Equal((paused, GameStateType.Pause, 0), (timer.GetTimerValue(), timer.GameState(), over));
        timer.Resume();
        // After 31 more running seconds the start event has fired only once. Overtime has been
        // reported once per frame past the limit, so the check takes a range instead of one exact
        // count.
        Engine.Run(31f);
        Assert.Equal((1, GameStateType.Run), (started, timer.GameState()));
        Assert.InRange(over, 25, 35);
        // Clear brings the value back to zero.
        timer.Clear();
        Assert.Equal(0f, timer.GetTimerValue());
    }

    [Fact]
    public void Pausing_the_luggage_game_with_a_bag_on_the_belt_pauses_it()
    {
        Engine.Reset();
        Factory<TimerUseCase>.Destroy();
        // The Show and Hide timelines are registered before the controller is added, so they exist
        // when its presenter is built.
        var timelines = new GameObject().AddComponent<LuggageTimelines>();
        foreach (var name in new[] { TimelineName.Luggage.Show, TimelineName.Luggage.Hide })
            timelines.TimelineEntityList.Add(new TimelineEntity.Luggage { Name = name, PlayableDirector = new GameObject().AddComponent<PlayableDirector>() });
        var game = new GameObject().AddComponent<Luggage.Controller>().Presenter;
        var bag = new GameObject("bag", typeof(RectTransform), typeof(CanvasGroup)).AddComponent<Luggage.Bag>();
        // The bag gets its bagImage through World.Set and its model through Inject. One
        // Engine.Step then lets it run a frame before the pause is asked for.
        World.Set(bag, "bagImage", new GameObject("image", typeof(UnityEngine.UI.Image)));
        bag.Inject(new JalsaTia.Evreto.Domain.Model.BagModel());
        Engine.Step();
        // PauseGame with a bag present must leave IsPause true.
        game.PauseGame();
        Assert.True(game.IsPause());
    }
}
