/*
 * Tests the game's use cases and presenters: a graded fry minute, the title store, answers and new
 * orders, ranks, and random skewer picks. Hold resets the engine, deletes the two saved files, and
 * replaces the entity container's contents with lists built from JSON. Directors gives a timeline
 * data store one PlayableDirector entry per value of the timeline name enum, for the presenters
 * that read those stores. Every test calls Hold first, so each starts from the same data.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using CAFU.Generics.Data.DataStore;
using CAFU.Timeline.Data.DataStore;
using CAFU.Timeline.Data.Entity;
using Domain.UseCase;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Common.Projects.Data.Entity;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Application.Enumerate;
using JalsaTia.Dalrevel.Data.Entity;
using JalsaTia.Dalrevel.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityModule.ContextManagement;
using Xunit;
using Engine = StandIn.Engine;
using Stores = JalsaTia.Dalrevel.Data.DataStore.TimelineDataStore;

[Collection("Engine")]
public class DalrevelTests
{
    // The skewer (all eight unless fewer), rank (0, 10, 20 points) and comment lists, as the entity container holds them.
    static void Hold(int skewers = 8)
    {
        Engine.Reset();
        // Both saved files are removed so that state written by an earlier test is not read back.
        File.Delete(Constants.KVSPath);
        File.Delete(Constants.ShownStatusPath);
        var container = GenericEntityContainerDataStore.CreateDefaultInstance().EntityList;
        container.Clear();
        // Skewer items get keys and types from 1 up to the skewer count. For example, skewers = 2
        // gives {"key":1,"value":{"type":1}},{"key":2,"value":{"type":2}}.
        container.Add(List<SkewerListEntity>(string.Join(",", Enumerable.Range(1, skewers).Select(t => $"{{\"key\":{t},\"value\":{{\"type\":{t}}}}}"))));
        // The first rank entry has no requiredPoint field, so it keeps the field's default value
        // after the JSON overwrite.
        container.Add(List<RankListEntity>("{\"key\":0,\"value\":{\"type\":0}},{\"key\":1,\"value\":{\"type\":1,\"requiredPoint\":10}},{\"key\":2,\"value\":{\"type\":2,\"requiredPoint\":20}}"));
        container.Add(List<MasterCommentListEntity>("{}"));
    }

    static T List<T>(string items) where T : ScriptableObject
    {
        var list = ScriptableObject.CreateInstance<T>();
        // The comma-joined items are wrapped as {"list":[...]} and written over the new asset's
        // fields; any field the JSON lacks keeps its default.
        JsonUtility.FromJsonOverwrite("{\"list\":[" + items + "]}", list);
        return list;
    }

    internal static void Directors<TStore, TName, TEntity>() where TStore : TimelineDataStore<TName, TEntity> where TEntity : TimelineEntity<TName>, new()
    {
        var store = new GameObject().AddComponent<TStore>();
        foreach (TName name in Enum.GetValues(typeof(TName)))
            store.TimelineEntityList.Add(new TEntity { Name = name, PlayableDirector = new GameObject().AddComponent<PlayableDirector>() });
    }

    [Fact]
    public void A_graded_fry_minute_keeps_the_ordered_skewers_taken_out_for_the_result()
    {
        Hold();
        Directors<Stores.Fry, TimelineName.Fry, TimelineEntity.Fry>();
        Directors<Stores.Fry_Tutorial, TimelineName.Fry_Tutorial, TimelineEntity.Fry_Tutorial>();
        // Practice mode is turned off so that the minute is graded and its points reach the
        // result.
        new PracticeUseCase.Factory().Create().PracticeMode = false;
        var fry = new FryPresenter.Factory().Create();
        fry.StartScene();
        new Fry_TutorialPresenter.Factory().Create().OnTapButtonClose();
        Engine.Run(1f);
        // Both the left and the right ordered skewers count as correct. Each one is answered once
        // and adds a point, for a total of 2.
        foreach (var type in new[] { fry.GetSkewerModel(SubjectPosition.Left).Type, fry.GetSkewerModel(SubjectPosition.Right).Type })
        {
            Assert.True(fry.IsCorrect(type));
            fry.Answer(type);
            fry.IncrementPoint();
        }
        // After 1 + 58 = 59 seconds the result holds no points yet. Three more seconds take play
        // past the minute, and the sum then shows both points.
        Engine.Run(58f);
        Assert.Equal(0, new ResultPresenter.Factory().Create().PointUseCase.Point);
        Engine.Run(3f);
        Assert.Equal(2, new ResultPresenter.Factory().Create().GetSumPoint());
    }

    [Fact]
    public void The_title_store_opens_as_Dalrevel_Title_Store_over_the_title_and_holds_the_escape_key()
    {
        Hold();
        ContextManager.CurrentProject = ProjectContextEntityList.Instance.GetProjectContext(ProjectName.Dalrevel);
        Directors<Stores.Title, TimelineName.Title, TimelineEntity.Title>();
        var title = new TitlePresenter.Factory().Create();
        // Opening the store loads Dalrevel_Title_Store without unloading the title, as History
        // shows only that load. While the store is open, the title's escape key is disabled.
        title.OnTapButtonStore();
        Engine.Run(0.1f);
        Assert.Equal(new[] { "+Dalrevel_Title_Store" }, SceneManager.History);
        Assert.False(title.EnableEscapeKey());
    }

    [Fact]
    public void An_answer_is_right_for_any_ordered_skewer_and_a_new_order_stays_three_distinct()
    {
        // With four types (1 to 4) and three ordered, exactly one type is left out;
        // Except(...).Single() finds it for the wrong answer.
        Hold(4);
        var subject = new SubjectUseCase.Factory().Create();
        var results = new List<ResultType>();
        subject.OnChangeResultAsObservable().Subscribe(results.Add);
        var positions = new[] { SubjectPosition.Left, SubjectPosition.Center, SubjectPosition.Right };
        var ordered = positions.Select(subject.GetSkewerModel).Select(x => x.Type).ToList();
        // An answer matching the centre skewer is correct, the unordered type is incorrect, and
        // TooLate reports its own result, in that order.
        subject.Answer(ordered[1]);
        subject.Answer(Enumerable.Range(1, 4).Cast<SkewerType>().Except(ordered).Single());
        subject.TooLate();
        Assert.Equal(new[] { ResultType.Correct, ResultType.Incorrect, ResultType.TooLate }, results);
        for (var i = 0; i < 20; i++)
        {
            // The replaced position cycles through left, centre and right. The three shown types
            // stay distinct even though only four types exist.
            subject.ReplaceRandomSkewer(positions[i % 3]);
            Assert.Equal(3, positions.Select(p => subject.GetSkewerModel(p).Type).Distinct().Count());
        }
    }

    [Fact]
    public void The_rank_is_the_last_reached_and_the_next_the_first_above()
    {
        Hold();
        var rank = new RankUseCase.Factory().Create();
        // Both 15 and 10 points give Rank10, so reaching a rank's required points exactly counts
        // as reaching it.
        Assert.Equal(RankType.Rank10, rank.GetCurrentRankModel(15).Type);
        Assert.Equal(RankType.Rank10, rank.GetCurrentRankModel(10).Type);
        Assert.Equal(RankType.Rank9, rank.GetNextRankModel(10).Type);
        // Starting from 9 points there is a rank two steps up, and it is Rank9. Starting from 10
        // there is none.
        Assert.Equal(RankType.Rank9, rank.GetNextNextRankModel(9).Type);
        Assert.True(rank.HasNextNextRankModel(9));
        Assert.False(rank.HasNextNextRankModel(10));
    }

    [Fact]
    public void Three_distinct_skewers_are_picked_at_random_and_fewer_than_three_cannot_be()
    {
        Hold();
        var skewers = new SkewerUseCase.Factory().Create();
        var picked = new HashSet<SkewerType>();
        for (var i = 0; i < 20; i++)
        {
            // Twenty draws of three from eight types: every draw must be distinct, and together
            // the draws must cover more than three types, which a fixed pick would not.
            var three = skewers.GetThreeSkewerModelListRandomly().Select(x => x.Type).ToList();
            Assert.Equal(3, three.Distinct().Count());
            picked.UnionWith(three);
        }
        Assert.True(picked.Count > 3);
        Hold(2);
        // With only two skewer types a pick of three throws, and ThrowsAny accepts
        // ArgumentException or any subtype of it.
        Assert.ThrowsAny<ArgumentException>(() => new SkewerUseCase.Factory().Create().GetThreeSkewerModelListRandomly());
    }
}
