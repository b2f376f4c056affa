/*
 * Checks the fishing, sushi and result flow of the Elnotra game and the score rules behind it.
 * Round prepares each game test. It clears PlayerPrefs and stores a best score only when one above
 * zero is given. It links the ten digit sprites through ScoreImageEntity, ScoreImages and
 * ScoreImageDataStore by field name, gives every FishType a name plate, and destroys the instances
 * of both use-case factories so the next Create starts over. The presenters are then created in
 * play order (fishing, sushi, result), and each reads the targets and score left by the one
 * before.
 */
using System;
using System.Linq;
using CAFU.Core.Utility;
using JalsaTia.Elnotra.Data.DataStore.Scene;
using JalsaTia.Elnotra.Data.DataStore.Timeline;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Data.Entity.ScriptableObject;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Domain.Translator;
using JalsaTia.Elnotra.Domain.UseCase;
using JalsaTia.Elnotra.Presentation.Presenter;
using Result = JalsaTia.Elnotra.Presentation.View.Result;
using UniRx;
using UnityEngine;
using UnityEngine.Playables;
using Xunit;
using Engine = StandIn.Engine;

/// <summary>
/// xUnit runs the tests of the Engine collection, here and in the other test classes, one at a
/// time, since they all reset the same engine and the same save data.
/// </summary>
[Collection("Engine")]
public class ElnotraTests
{
    /// <summary>
    /// Sprite i is named i, so a test can tell from the name alone which digit image a score
    /// picked.
    /// </summary>
    static readonly Sprite[] Digits = Enumerable.Range(0, 10).Select(i => new Sprite { name = i.ToString() }).ToArray();

    /// <summary>A fresh round: the stored best score, the scene's digit images, new game use cases.</summary>
    static void Round(int best)
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        // A best of zero leaves the key unset, which the tests treat as a first game with no
        // earlier score.
        if (best > 0) PlayerPrefs.SetInt("Elnotra_Score", best);
        var entity = new ScoreImageEntity();
        World.Set(entity, "scoreImageList", Digits.ToList());
        var images = ScriptableObject.CreateInstance<ScoreImages>();
        World.Set(images, "scoreImageEntity", entity);
        World.Set(new GameObject("Scores").AddComponent<ScoreImageDataStore>(), "scoreImages", images);
        var plates = World.Asset<FishNamePlateImageEntityList>();
        foreach (FishType fish in Enum.GetValues(typeof(FishType))) plates.List.Add(new FishNamePlateImageEntity { Key = fish });
        Factory<FishingUseCase>.Destroy();
        Factory<ScoreUseCase>.Destroy();
    }

    [Fact]
    public void Three_caught_fish_become_the_sushi_round_whose_score_the_result_shows_as_a_new_best()
    {
        Round(10);
        var fishing = new FishingPresenter.Factory().Create();
        var targets = fishing.GetTargetFishModelList().Select(x => x.FishType).ToList();
        // Tapping each target once is enough to catch all three.
        foreach (var fish in targets) fishing.OnPointerDownFish(fish, Vector3.one);
        Assert.True(fishing.CaughtAllFishingTargets());

        var sushi = new SushiPresenter.Factory().Create();
        // The sushi round gets the caught targets in the order fishing drew them.
        Assert.Equal(targets, sushi.GetTargetFishModelList().Select(x => x.FishType));
        for (var i = 0; i < 12; i++) sushi.IncrementScore();
        // The twelve increments are committed only by SetScore, and the result presenter reads
        // that committed score next.
        sushi.SetScore();

        var result = new ResultPresenter.Factory().Create();
        Assert.Equal(12, result.GetScoreModel().Score);
        // 12 splits into the tens digit 1 for Digit2Image and the ones digit 2 for Digit1Image.
        Assert.Equal("1", result.GetScoreModel().Digit2Image.name);
        Assert.Equal("2", result.GetScoreModel().Digit1Image.name);
        // 12 beats the stored best of 10, and the sushi score is locked once it has been set.
        Assert.True(result.UpdatedScore());
        Assert.True(sushi.LockedScore());
    }

    [Fact]
    public void Score_translator_keeps_the_tens_and_ones_images_in_place()
    {
        // A round trip from entity to model and back must keep 47, with the 4 as the tens image
        // and the 7 as the ones image, not swapped.
        var model = new ScoreTranslator().Translate(new ScoreEntity(47, Digits[4], Digits[7]));
        Assert.Equal((47, Digits[4], Digits[7]), (model.Score, model.Digit2Image, model.Digit1Image));
        var entity = new ScoreTranslator().Translate(model);
        Assert.Equal((47, Digits[4], Digits[7]), (entity.Score, entity.Digit2Image, entity.Digit1Image));
    }

    [Fact]
    public void A_round_of_no_sushi_still_ends_the_drumroll_and_reveals_the_score()
    {
        Round(0);
        // A score of 0 stacks no plates, yet the drumroll must still finish.
        new ScoreUseCase.Factory().Create().SetScoreModel(0);
        var store = new GameObject("Timelines").AddComponent<ResultDataStore>();
        // Every Result timeline name gets its own PlayableDirector, so any lookup by name finds
        // one.
        foreach (TimelineName.Result name in Enum.GetValues(typeof(TimelineName.Result)))
            store.TimelineEntityList.Add(new TimelineEntity.Result { Name = name, PlayableDirector = new GameObject(name.ToString()).AddComponent<PlayableDirector>() });
        var revealed = 0;
        // Counts each start of the FinishDrumroll timeline; the test expects exactly one.
        store.GetPlayableDirector(TimelineName.Result.FinishDrumroll).played += _ => revealed++;
        new GameObject("Result").AddComponent<Result.Controller>();
        var tower = new GameObject("PlateTower").AddComponent<Result.PlateTower>();
        // The plate tower and the tower list need their prefabs before the controller runs.
        World.Set(tower, "prefabShadow", new GameObject("Shadow"));
        World.Set(new GameObject("PlateTowers").AddComponent<Result.PlateTowers>(), "prefabPlateTower", tower.gameObject);
        Engine.Run(2);
        Assert.Equal(1, revealed);
    }

    [Fact]
    public void The_best_score_only_rises_stops_at_fifty_and_a_first_score_is_no_new_best()
    {
        Round(0);
        var score = new ScoreUseCase.Factory().Create();
        // With no stored best, a first score of 20 is not reported as a new best.
        score.SetScoreModel(20);
        Assert.False(score.UpdatedScore());
        Round(30);
        score = new ScoreUseCase.Factory().Create();
        score.SetScoreModel(20);
        Assert.False(score.UpdatedScore());
        Assert.Equal(30, PlayerPrefs.GetInt("Elnotra_Score"));
        // 73 beats 30, but the stored best is capped at 50.
        score.SetScoreModel(73);
        Assert.True(score.UpdatedScore());
        Assert.Equal(50, PlayerPrefs.GetInt("Elnotra_Score"));
    }

    [Fact]
    public void Targets_are_three_kinds_with_one_cephalopod_or_bream_at_most_and_a_wrong_fish_is_called_out()
    {
        Round(0);
        // The test expects at most one of these three kinds among the targets of each draw.
        var odd = new[] { FishType.Octpus, FishType.Squid, FishType.SeaBream };
        for (var i = 0; i < 100; i++)
        {
            // Each pass destroys the use case, so Create draws a new set of targets.
            Factory<FishingUseCase>.Destroy();
            var targets = new FishingUseCase.Factory().Create().GetTargetFishModelList().Select(x => x.FishType).ToList();
            Assert.Equal(3, targets.Distinct().Count());
            Assert.True(targets.Count(odd.Contains) <= 1);
        }
        var fishing = new FishingUseCase.Factory().Create();
        var caught = fishing.GetTargetFishModelList().Select(x => x.FishType).ToList();
        // Picks the first FishType that is not among the targets.
        var wrong = Enum.GetValues(typeof(FishType)).Cast<FishType>().First(x => !caught.Contains(x));
        var called = false;
        fishing.OnCaughtIncorrectFishAsObservable(wrong).Subscribe(_ => called = true);
        fishing.OnPointerDownFish(wrong, Vector3.one);
        // Catching the same target twice counts once, so one caught out of three is not all.
        fishing.OnPointerDownFish(caught[0], Vector3.one);
        fishing.OnPointerDownFish(caught[0], Vector3.one);
        Assert.True(called);
        Assert.False(fishing.CaughtAllTargetFishes());
    }
}
