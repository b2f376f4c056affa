/*
 * Checks Galrodex's wrapping and ziploc games at the use-case level. It covers star ratings from
 * wrapping time and ziploc counts (read from evaluation lists that World.Asset builds from JSON),
 * the film-coverage judgement, the father's support voice and the spawner's rule for the right
 * item. The Stars helper writes four keyed entries for Star5 down to Star2, so each test states
 * its four thresholds in one call.
 */
using System.Collections.Generic;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.UseCase;
using UniRx;
using UnityEngine;
using Xunit;
using Engine = StandIn.Engine;

[Collection("Engine")]
public class GalrodexTests
{
    // Star5..Star2 (keys 0..3): seconds for Wrap, minimum counts for Ziploc.
    static string Stars(string field, int a, int b, int c, int d) =>
        $"{{\"list\":[{{\"key\":0,\"value\":{{\"{field}\":{a}}}}},{{\"key\":1,\"value\":{{\"{field}\":{b}}}}},{{\"key\":2,\"value\":{{\"{field}\":{c}}}}},{{\"key\":3,\"value\":{{\"{field}\":{d}}}}}]}}";

    [Fact]
    public void Wrapping_time_lowers_the_stars_and_the_result_screen_reads_them()
    {
        Engine.Reset();
        World.Asset<WrapEvaluationEntityList>(Stars("seconds", 10, 20, 30, 40));
        var timer = new WrapTimerUseCase.Factory().Create();
        var ratings = new List<int>();
        timer.OnEvaluationChangedAsObservable().Subscribe(ratings.Add);

        timer.Start();
        // Running 25 seconds crosses the 10 and 20 second marks, so the rating changes twice,
        // first to 4 and then to 3; the starting 5 is not reported. Evaluating the stopped time,
        // 25, also gives 3 on the result model.
        Engine.Run(25f);
        timer.Stop();
        new WrapEvaluationUseCase.Factory().Create().Evaluate(timer.GetTime());

        // The third argument compares to one decimal place, which allows for frame steps.
        Assert.Equal(25f, timer.GetTime(), 1);
        Assert.Equal(new[] { 4, 3 }, ratings);
        Assert.Equal(3, new WrapEvaluationUseCase.Factory().Create().GetEvaluationResultModel().Star);
    }

    [Fact]
    public void Wrap_stars_count_a_threshold_time_as_met_and_anything_past_two_stars_as_one()
    {
        Engine.Reset();
        World.Asset<WrapEvaluationEntityList>(Stars("seconds", 10, 20, 30, 40));
        var evaluation = new WrapEvaluationUseCase.Factory().Create();
        var stars = new List<int>();
        // 10 meets the Star5 mark and still gets 5, while 10.5 is past it and gets 4. 40 meets the
        // Star2 mark, and 41 is past every mark and gets 1.
        foreach (var time in new[] { 10f, 10.5f, 40f, 41f })
        {
            evaluation.Evaluate(time);
            stars.Add(evaluation.GetEvaluationResultModel().Star);
        }
        Assert.Equal(new[] { 5, 4, 2, 1 }, stars);
    }

    [Fact]
    public void Ziploc_star_counts_are_minimums()
    {
        Engine.Reset();
        World.Asset<ZiplocEvaluationEntityList>(Stars("count", 8, 6, 4, 2));
        var evaluation = new ZiplocEvaluationUseCase.Factory().Create();
        var stars = new List<int>();
        // Counts are minimums. 1 meets none and gets 1 star, 2 meets Star2's 2, and 7 meets
        // Star4's 6 but not Star5's 8; both 8 and 20 meet Star5.
        foreach (var count in new[] { 1, 2, 7, 8, 20 })
        {
            evaluation.Evaluate(count);
            stars.Add(evaluation.GetEvaluationResultModel().Star);
        }
        Assert.Equal(new[] { 1, 2, 4, 5, 5 }, stars);
    }

    [Fact]
    public void A_dish_is_wrapped_only_when_the_films_together_cover_every_edge_point()
    {
        var judgement = new WrappingJudgementUseCase.Factory().Create();
        // The film rect from x 0 to 5 covers only (1,1), so one film is not enough. The second,
        // from x 5 to 10, covers (9,1), and together they cover both points.
        judgement.SetDishEdgePoints(new[] { new Vector2(1, 1), new Vector2(9, 1) });
        judgement.AddFilmRect(new Rect(0, 0, 5, 5));
        Assert.False(judgement.Judge());
        judgement.AddFilmRect(new Rect(5, 0, 5, 5));
        Assert.True(judgement.Judge());
    }

    [Fact]
    public void With_a_single_support_voice_the_father_says_it_every_time()
    {
        Engine.Reset();
        var voice = AudioClip.Create("voice", 1, 1, 1, false);
        // With a one-clip list, the random choice can only give that clip.
        World.Set(World.Asset<ZiplocSupportVoiceListEntity>(), "list", new List<AudioClip> { voice });
        var father = new ZiplocFatherUseCase.Factory().Create();
        Assert.Same(voice, father.GetRandomSupportVoice());
        // The second call runs on a thread-pool thread. It must finish within two seconds and
        // return the same clip.
        var second = System.Threading.Tasks.Task.Run(father.GetRandomSupportVoice);
        Assert.True(second.Wait(2000));
        Assert.Same(voice, second.Result);
    }

    [Fact]
    public void After_the_limit_of_wrong_items_in_a_row_the_father_throws_the_right_one()
    {
        Engine.Reset();
        // A span of 1 gives one spawn per second, which is six in 6.5 seconds.
        // maximumIncorrectTimes 2 sends the right item 1 after every two wrong 2s.
        World.Asset<ZiplocItemSpawnerEntity>("{\"span\":1,\"rushSpan\":0.5,\"maximumIncorrectTimes\":2,\"rushMaximumIncorrectTimes\":1}");
        var spawner = new ZiplocItemSpawnerUseCase.Factory().Create();
        var spawned = new List<int>();
        spawner.OnSpawnAsObservable().Subscribe(spawned.Add);

        spawner.StartSpawn(new[] { 2 }, 1);
        Engine.Run(6.5f);
        spawner.StopSpawn();

        Assert.Equal(new[] { 2, 2, 1, 2, 2, 1 }, spawned);
    }
}
