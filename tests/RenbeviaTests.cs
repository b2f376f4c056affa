/*
 * xUnit tests that drive the gas-delivery presenters and use cases through engine-driven time.
 * Each test that touches scene data first calls Reset, then loads entities from JSON with
 * World.Asset, builds the object under test through its Factory, and moves time forward with
 * Engine.Run or Engine.Step. Subscriptions count raised events, and the asserts then check those
 * counts, house layouts and star results. Engine, World and the factory cache are static and
 * shared between tests.
 */
using System;
using System.Linq;
using CAFU.Core.Utility;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.DataStore.Scene;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Domain.UseCase;
using JalsaTia.Renbevia.Presentation.Presenter;
using UniRx;
using UnityEngine;
using Xunit;
using Engine = StandIn.Engine;

/// <summary>
/// Tests in one xUnit collection never run in parallel, which the shared static Engine and World
/// state requires.
/// </summary>
[Collection("Engine")]
public class RenbeviaTests
{
    // A fresh world with the scene's star thresholds (seconds: 0 -> 3 stars, 10 -> 2, 20 -> 1) and the evaluation results emptied.
    static void Reset()
    {
        Engine.Reset();
        // Destroying the cached use case means the next factory Create builds a new one, so stars
        // set by an earlier test are not seen.
        Factory<EvaluationUseCase>.Destroy();
        var seconds = ScriptableObject.CreateInstance<EvaluationSeconds>();
        JsonUtility.FromJsonOverwrite("{\"transportGas\":{\"star3\":0,\"star2\":10,\"star1\":20}}", seconds);
        World.Set(new GameObject().AddComponent<EvaluationRegulationDataStore>(), "evaluationSeconds", seconds);
    }

    [Fact]
    public void Gas_taken_to_every_house_in_time_finishes_the_delivery_and_earns_its_stars()
    {
        Reset();
        World.Asset<TransportGasEntity>("{\"countHouseTop\":3,\"countHouseBottom\":2,\"firstViewHouseCount\":3}");
        World.Asset<CountTimeEntity>("{\"maxCountTime\":60}");
        var p = new TransportGasPresenter.Factory().Create();
        var finished = 0;
        p.OnAllHouseCorrectAsObservable().Subscribe(_ => finished++);
        p.GameStart();
        // Twelve units of time pass before any delivery, so the finish falls between the 10 and 20
        // thresholds; this is why the last assert expects Star2.
        Engine.Run(12);
        // Three top houses and two bottom houses give five in total, the count checked after
        // EndGame.
        foreach (var house in p.GetRamdomizedHouseModelListTop().Concat(p.GetRamdomizedHouseModelListBottom()))
        {
            // As a house does: a correct drop counts it.
            p.OnDragCorrectGasTankAsObservable(house).Subscribe(_ => p.IncreaseHouseCorrect());
            // Until the last house is served, the all-houses event must not have fired.
            Assert.Equal(0, finished);
            // Exactly one gas tank type may be correct for each house.
            Assert.Single(Enum.GetValues<GasTankType>(), t => p.IsCorrect(t, house));
            // The count of 5 asserted below depends on each drop reaching the subscription above.
            p.DroppedGasTank(house);
        }
        p.EndGame();
        Assert.Equal((5, 1), (p.CountHouseCorrect(), finished));
        Assert.Equal(StarType.Star2, new EvaluationPresenter.Factory().Create().GetStarTransportGas());
    }

    [Fact]
    public void A_challenge_level_after_the_first_is_not_done_while_one_of_its_houses_is_empty()
    {
        Reset();
        var levels = World.Asset<LevelTransportGasEntityList>();
        // Level 1 has one top house and level 2 has two; countHouseBottom is not set in this JSON.
        foreach (var (level, top) in new[] { (1, 1), (2, 2) })
            levels.List.Add(new LevelTransportGasEntityPair { Key = level, Value = World.Asset<TransportGasEntity>($"{{\"countHouseTop\":{top},\"firstViewHouseCount\":{top}}}") });
        var challenge = new TransportGasChallengeUseCase.Factory().Create();
        // Two correct houses equal level 2's top count, yet the result stays false.
        challenge.IncreaseCountHouseCorrect();
        challenge.IncreaseCountHouseCorrect();
        Assert.False(challenge.IsDoneSet());
    }

    [Fact]
    public void A_level_of_one_house_on_top_and_none_below_lays_out_those_houses()
    {
        Reset();
        World.Asset<TransportGasEntity>("{\"countHouseTop\":1,\"countHouseBottom\":0,\"firstViewHouseCount\":1}");
        // Wait gives up after 5000 ms, so a Create that never returns fails this test instead of
        // hanging the run.
        var created = System.Threading.Tasks.Task.Run(() => new TransportGasPresenter.Factory().Create());
        Assert.True(created.Wait(5000));
        Assert.Equal((1, 0), (created.Result.GetRamdomizedHouseModelListTop().Count, created.Result.GetRamdomizedHouseModelListBottom().Count));
    }

    [Fact]
    public void The_summary_adds_the_transmission_and_transport_stars_and_leaves_the_challenge_out()
    {
        Reset();
        var evaluation = new EvaluationUseCase.Factory().Create();
        evaluation.SetStar(SceneName.TransmissionGas, StarType.Star2);
        evaluation.SetStar(SceneName.TransportGas, StarType.Star1);
        evaluation.SetStar(SceneName.TransportGas_Challenge, StarType.Star1);
        // 2 from transmission plus 1 from transport gives 3; the challenge's star adds nothing.
        Assert.Equal(3, evaluation.GetResultSummary());
    }

    [Fact]
    public void Stars_give_their_number_as_points()
    {
        Assert.Equal(new[] { 3, 2, 1 }, new[] { StarType.Star3, StarType.Star2, StarType.Star1 }.Select(x => x.GetPoint()));
    }

    [Fact]
    public void Taps_raise_a_capped_rate_that_fills_the_gauge_each_tick_and_decays_until_the_gauge_is_full_once()
    {
        Reset();
        World.Asset<MashButtonEntity>("{\"maxGauge\":10,\"maxAutoGauge\":2,\"increaseAutoGaugeByTap\":1,\"decreaseAutoGauge\":0.5,\"autoIntervalMillSeconds\":100,\"decreaseAutoGaugeIntervalMillSeconds\":100,\"timeNotTapSecondsThreshold\":9}");
        var mash = new MashButtonUseCase.Factory().Create();
        float gauge = 0, full = 0;
        mash.OnChangeGauseAsObservable.Subscribe(m => gauge = m.Gauge);
        mash.OnReachMaxGaugeAsObservable.Subscribe(_ => full++);
        mash.Start();
        // With no taps yet, a tick leaves the gauge at 0.
        Engine.Run(1);
        Assert.Equal(0, gauge);
        for (var i = 0; i < 5; i++) mash.Tap(MashButtonType.Button1);
        // The rate is held at 2 and halves each tick: the gauge gains 2 + 1 + 0.5 + ... and stops short of 4.
        Engine.Run(3);
        Assert.InRange(gauge, 3.99f, 4);
        // One tap per step keeps the rate up until the gauge reaches maxGauge 10; the full event
        // is counted once and the gauge goes no higher.
        for (var i = 0; i < 60; i++)
        {
            mash.Tap(MashButtonType.Button1);
            Engine.Step();
        }
        Assert.Equal((10f, 1f), (gauge, full));
    }
}
