/*
 * Tests the Torvivan kick-shoe and jump-circle games and their gesture area. The kick tests set
 * distances on the kick presenter and save a result. They then check the result presenter's
 * display values, the timeline it chooses and its record update, followed by distance display,
 * power and force math on the use case alone. The jump tests build a fresh JumpCircleScoreUseCase
 * through Jumps, feed it jump types, and read levels and result tables inserted into the generic
 * entity container. Save files and PlayerPrefs are cleared first, so no earlier best score
 * remains.
 */
using System;
using System.IO;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using JalsaTia.Torvivan.Data.Entity.ScriptableObject;
using JalsaTia.Torvivan.Domain.Constants;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;
using JalsaTia.Torvivan.Domain.Enumerates.KickShoe;
using JalsaTia.Torvivan.Domain.UseCase;
using JalsaTia.Torvivan.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Playables;
using Gesture = JalsaTia.Torvivan.Domain.Component.Gesture;
using Xunit;
using Engine = StandIn.Engine;
using ResultTimeline = JalsaTia.Torvivan.Domain.Enumerates.TimelineName.KickShoeResult;
using JumpResult = JalsaTia.Torvivan.Domain.Enumerates.TimelineName.JumpCircleResult;

/// <summary>
/// Shares the Engine collection, so these tests never run alongside the other games' tests that
/// reset the same engine.
/// </summary>
[Collection("Engine")]
public class TorvivanTests
{
    [Fact]
    public void The_farther_kick_wins_and_the_result_screen_plays_it_as_a_new_record_once()
    {
        Engine.Reset();
        // Removing both save files leaves no earlier distance record, so this kick must count as a
        // new one.
        File.Delete(Constants.FLY_DISTANCE_SAVE_PATH);
        File.Delete(Constants.SELECTED_DIFFICULTY_SAVE_PATH);
        // Directors are named after their timeline, so the chosen one can be checked by name.
        var store = new GameObject("Timelines").AddComponent<JalsaTia.Torvivan.Data.DataStore.Timeline.KickShoeResult.TimelineDataStore>();
        foreach (ResultTimeline name in Enum.GetValues(typeof(ResultTimeline)))
            store.TimelineEntityList.Add(new JalsaTia.Torvivan.Data.Entity.TimelineEntity.KickShoeResult { Name = name, PlayableDirector = new GameObject(name.ToString()).AddComponent<PlayableDirector>() });
        var kick = new KickShoePresenter.Factory().Create();
        kick.Load();
        kick.SetDistance(40f, PlayerType.Human);
        kick.SetDistance(30f, PlayerType.Computer);
        // The human kick of 40 beats the computer's 30; SaveResult writes both for the result
        // presenter to load.
        kick.SaveResult();

        var result = new KickShoeResultPresenter.Factory().Create();
        result.Load();
        // The shown values match 40 and 30 scaled by the 16/35 that AdjustDistance(35) = 16 shows
        // and then cut to two decimals: 40 × 16 / 35 = 18.2857 gives 18.28, and 30 × 16 / 35 =
        // 13.714 gives 13.71.
        Assert.Equal(18.28f, result.GetDisplayResult(PlayerType.Human));
        Assert.Equal(13.71f, result.GetDisplayResult(PlayerType.Computer));
        Assert.Equal("BearLoseNew", result.GetDirectorFromResult().name);
        Assert.True(result.NeedUpdateRecord());
        // Once the record is written, a newly loaded result presenter finds no record to beat and
        // plays the timeline without the New suffix.
        result.UpdateRecord();
        result = new KickShoeResultPresenter.Factory().Create();
        result.Load();
        Assert.False(result.NeedUpdateRecord());
        Assert.Equal("BearLose", result.GetDirectorFromResult().name);
    }

    [Fact]
    public void A_kick_keeps_each_players_distance_shows_it_clamped_and_cut_to_two_decimals()
    {
        var kick = new KickShoeUseCase.Factory().Create();
        kick.SetDistance(12.3456f, PlayerType.Human);
        kick.SetDistance(31f, PlayerType.Computer);
        // 12.3456 shows as 12.34, so the value is cut, not rounded; 31 is held to 25, and a
        // negative distance to 0.
        Assert.Equal(12.34f, kick.GetDisplayDistance(PlayerType.Human));
        Assert.Equal(25f, kick.GetDisplayDistance(PlayerType.Computer));
        Assert.Equal(0f, kick.ConvertToDisplayDistance(-3f));
        // Compared to four decimal places, because the float result need not be exactly 16.
        Assert.Equal(16f, KickShoeUseCase.AdjustDistance(35f), 4);
    }

    [Fact]
    public void Kick_power_stops_at_thirty_and_the_force_turns_with_the_angle()
    {
        var kick = new KickShoeUseCase.Factory().Create();
        // Forty presses against a cap of 30 show that the extra presses are ignored.
        for (var i = 0; i < 40; i++) kick.IncrementPower();
        Assert.Equal(30, kick.Power);
        // At 90 degrees the whole force of 450 is vertical and the horizontal part is 0, checked
        // to three decimals.
        var force = KickShoeUseCase.GetRigidbodyForce(15f, 90f);
        Assert.Equal(0f, force.x, 3);
        Assert.Equal(450f, force.y, 3);
    }

    static JumpCircleScoreUseCase Jumps(params JumpType[] jumps)
    {
        // Destroying the cached instance makes each call start from a score of 0, so scores from
        // earlier calls or tests do not add up.
        Factory<JumpCircleScoreUseCase>.Destroy();
        var score = new JumpCircleScoreUseCase.Factory().Create();
        foreach (var jump in jumps) score.IncreaseScore(jump);
        return score;
    }

    [Fact]
    public void A_skip_scores_two_the_score_stops_at_999_and_the_reward_mark_steps_by_twenty()
    {
        // Skip plus Up gives 3, so a skip is worth 2 and an up is worth 1.
        var score = Jumps(JumpType.Skip, JumpType.Up);
        Assert.Equal(3, score.GetScore());
        var reward = 0;
        // The mark arrives on subscribe as the next multiple of 20 above the score: 3 gives 20,
        // and nine more skips (3 + 18 = 21) give 40.
        score.OnChangeRewardScoreAsObservable().Subscribe(x => reward = x);
        Assert.Equal(20, reward);
        for (var i = 0; i < 9; i++) score.IncreaseScore(JumpType.Skip);
        Assert.Equal(40, reward);
        // 600 more skips would pass 999, but the score stops there, and the mark becomes 1000, the
        // next step above it.
        for (var i = 0; i < 600; i++) score.IncreaseScore(JumpType.Skip);
        Assert.Equal(999, score.GetScore());
        Assert.Equal(1000, reward);
    }

    [Fact]
    public void Only_a_beaten_earlier_best_shows_the_new_record_and_the_level_is_the_highest_reached()
    {
        Engine.Reset();
        // Clearing PlayerPrefs leaves no best score, which IsEmptyBestScore confirms below.
        PlayerPrefs.DeleteAll();
        var data = GenericEntityContainerDataStore.CreateDefaultInstance().EntityList;
        var results = ScriptableObject.CreateInstance<ResultPairEntityList>();
        // Result pairs for keys 0 and 3, and levels keyed 0 to 2 with values 0, 3 and 5, are put
        // at the front of the container's list.
        JsonUtility.FromJsonOverwrite("{\"list\":[{\"key\":0,\"value\":{\"resultTimelineName\":0,\"starTimelineName\":4}},{\"key\":3,\"value\":{\"resultTimelineName\":1,\"starTimelineName\":5}}]}", results);
        var levels = ScriptableObject.CreateInstance<LevelEntityList>();
        JsonUtility.FromJsonOverwrite("{\"list\":[{\"key\":0,\"value\":0},{\"key\":1,\"value\":3},{\"key\":2,\"value\":5}]}", levels);
        data.Insert(0, results);
        data.Insert(0, levels);

        // Four ups score 4. That gives the Easy level and, with no best stored, the plain Result2
        // and Star2 timelines rather than the new-record one.
        var first = Jumps(JumpType.Up, JumpType.Up, JumpType.Up, JumpType.Up);
        Assert.Equal(LevelType.Easy, first.GetLevel());
        Assert.True(first.IsEmptyBestScore());
        first.UpdateBestScore();
        Assert.Equal(JumpResult.Result2, first.GetResultTimelineName());
        Assert.Equal(JumpResult.Star2, first.GetStarTimelineName());
        // Two skips also score 4, which ties the stored best instead of beating it, so the result
        // stays Result2.
        var same = Jumps(JumpType.Skip, JumpType.Skip);
        same.UpdateBestScore();
        Assert.Equal(JumpResult.Result2, same.GetResultTimelineName());
        // 5 beats the best of 4 and shows the new record; it also reaches the Normal level.
        var better = Jumps(JumpType.Skip, JumpType.Skip, JumpType.Up);
        better.UpdateBestScore();
        Assert.Equal(JumpResult.ResultNewRecord, better.GetResultTimelineName());
        Assert.Equal(LevelType.Normal, better.GetLevel());
    }

    [Fact]
    public void A_gesture_area_hidden_and_shown_again_still_reads_a_tap()
    {
        Engine.Reset();
        var gesture = new GameObject("GestureArea").AddComponent<Gesture>();
        var touches = 0;
        gesture.OnTouchAsObservable.Subscribe(_ => touches++);
        Engine.Step();
        gesture.gameObject.SetActive(false);
        gesture.gameObject.SetActive(true);
        // The tap goes straight to the area's ObservableEventTrigger as a down and an up at the
        // same point, and after the hide and show it must count as exactly one touch.
        var press = new PointerEventData(null) { position = new Vector2(200, 300) };
        var trigger = gesture.GetComponent<ObservableEventTrigger>();
        ((IPointerDownHandler)trigger).OnPointerDown(press);
        ((IPointerUpHandler)trigger).OnPointerUp(press);
        Assert.Equal(1, touches);
    }
}
