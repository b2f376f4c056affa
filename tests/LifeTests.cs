/*
 * Covers the Life shopping game: picking each listed food at the rack and moving on to payment,
 * stamp pages and the reward card scene, judging a drop into the basket, and saving unlocked
 * rewards. Use cases and presenters come from their Factory classes. The rack test calls
 * Factory<T>.Destroy on the repository and transition use case first, and builds its food lists
 * and rack timelines from JSON and new GameObjects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using CAFU.KeyValueStore.Domain.Repository;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Domain.Repository;
using JalsaTia.Life.Domain.UseCase;
using JalsaTia.Life.Domain.UseCase.Rack;
using JalsaTia.Life.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using Xunit;
using Engine = StandIn.Engine;

[Collection("Engine")]
public class LifeTests
{
    [Fact]
    public void The_child_puts_each_listed_food_into_the_basket_then_goes_to_pay()
    {
        Engine.Reset();
        Factory<SubjectFoodsRepository>.Destroy();
        Factory<TransitionUseCase>.Destroy();
        // Each food category list gets one empty entry and is inserted at the front of the default
        // entity container, ahead of any list already there.
        foreach (var type in new[] { typeof(DrinkEntityList), typeof(FishEntityList), typeof(FruitEntityList), typeof(MeatEntityList), typeof(SeasoningEntityList), typeof(SnackEntityList) })
        {
            var list = ScriptableObject.CreateInstance(type);
            JsonUtility.FromJsonOverwrite("{\"list\":[{}]}", list);
            GenericEntityContainerDataStore.CreateDefaultInstance().EntityList.Insert(0, list);
        }
        var store = new GameObject().AddComponent<JalsaTia.Life.Data.DataStore.TimelineDataStore.Rack>();
        foreach (TimelineName.Rack name in Enum.GetValues(typeof(TimelineName.Rack)))
            store.TimelineEntityList.Add(new TimelineEntity.Rack { Name = name, PlayableDirector = new GameObject().AddComponent<PlayableDirector>() });
        var done = false;
        RackPresenter rack = null;
        // Five rounds, one per listed food 0 to 4. Each round sets the stored category from
        // subject food i, builds a new RackPresenter, starts it, plays the first timeline and
        // picks food i into the basket. done is set by whichever presenter reports all foods
        // picked.
        for (var i = 0; i < 5; i++)
        {
            new StoreFoodCategoryUseCase.Factory().Create().FoodCategory = new SubjectFoodsUseCase.Factory().Create().GetSubjectFoodModel(i).FoodCategory;
            rack = new RackPresenter.Factory().Create();
            rack.OnFinishPickingAllFoodsObservable().Subscribe(_ => done = true);
            rack.StartScene();
            store.TimelineEntityList[0].PlayableDirector.Play();
            Engine.Run(0.1f);
            Assert.True(rack.CanPickFood);
            rack.StartPickingFood(rack.GetSubjectFoodModel(i), Vector3.zero);
            rack.DroppingFoodToBasket();
            rack.FinishPickingFood();
            Assert.True(rack.IsSubjectFoodPicked(i));
        }
        Assert.True(done);
        // After the clear timeline the transition is told it may toggle, and the payment scene
        // must then appear in the history with the + that marks a load.
        rack.PlayClearTimeline();
        Engine.Run(0.2f);
        new TransitionUseCase.Factory().Create().ReadyToToggleScene();
        Engine.Run(0.2f);
        Assert.Contains("+Life_Payment", SceneManager.History);
    }

    [Fact]
    public void Stamps_fill_pages_of_twenty_and_every_fifth_play_up_to_75_shows_its_card()
    {
        var stamps = new RewardStampUseCase.Factory().Create();
        // A page holds twenty stamps: 0 and 20 are on page 1, and 21 starts page 2. 75 with 3
        // leads to the card. 74 and 80 lead to Finish, 80 being a fifth play past 75, and so does
        // a second argument of -1.
        Assert.Equal(new[] { 1, 1, 2 }, new[] { 0, 20, 21 }.Select(stamps.GetPage));
        Assert.Equal(SceneName.RewardStamp_Card, stamps.GetNextSceneName(75, 3));
        Assert.All(new[] { stamps.GetNextSceneName(74, 3), stamps.GetNextSceneName(80, 3), stamps.GetNextSceneName(75, -1) }, x => Assert.Equal(SceneName.Finish, x));
    }

    [Fact]
    public void A_drop_is_judged_by_the_last_basket_enter_or_leave_and_by_the_listed_food()
    {
        var pick = new PickFoodUseCase.Factory().Create();
        var results = new List<string>();
        pick.OnDropFoodToBasketCorrectlyObservable().Subscribe(_ => results.Add("correct"));
        pick.OnDropFoodToBasketAlreadyObservable().Subscribe(_ => results.Add("already"));
        pick.OnDropFoodToBasketIncorrectlyObservable().Subscribe(_ => results.Add("incorrect"));
        pick.OnDropFoodOutsideObservable().Subscribe(_ => results.Add("outside"));
        pick.CorrectFoodName = DrinkName.Milk;
        // Drop starts a drink pick and enters the basket. For an outside drop it leaves the basket
        // again before finishing, so the last enter or leave decides.
        void Drop(Enum name, bool inside)
        {
            pick.StartPickingFood(new FoodModel(FoodCategoryName.Drink, name, SeasonName.All, null, null, null, null));
            pick.DroppingFoodToBasket();
            if (!inside) pick.LeavingFoodFromBasket();
            pick.FinishPickingFood();
        }
        // Milk left outside is judged outside. Milk inside is correct and sets IsAlreadyPicked.
        // Milk again is judged already. Salmon, not the listed milk, is incorrect.
        Drop(DrinkName.Milk, false);
        Drop(DrinkName.Milk, true);
        Assert.True(pick.IsAlreadyPicked);
        Drop(DrinkName.Milk, true);
        Drop(FishName.Salmon, true);
        Assert.Equal(new[] { "outside", "correct", "already", "incorrect" }, results);
    }

    [Fact]
    public void Rewards_are_built_locked_extended_to_the_count_and_saved()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".kv");
        IKeyValueRepository File() => new DefaultKeyValueRepository.Factory().Create(path);
        // Each File() call opens the same temporary path, so a later use case reads what an
        // earlier one saved. With count 1, reward 0 starts locked and Unlock returns 0. Another
        // Unlock with none left throws.
        var first = new RewardUseCase.Factory().Create(File(), "Rewards", 1);
        first.Load();
        Assert.True(first.IsLocked(0));
        Assert.Equal(0, first.Unlock());
        first.Save();
        Assert.Throws<InvalidOperationException>(() => first.Unlock());
        // Loading with count 3 extends the list to three entries and keeps one unlocked. The final
        // read finds keys 0, 1 and 2 in the file, although this use case never calls Save.
        var more = new RewardUseCase.Factory().Create(File(), "Rewards", 3);
        more.Load();
        Assert.Equal(1, more.UnlockedCount());
        var saved = File();
        saved.Load();
        Assert.Equal(new[] { 0, 1, 2 }, saved.GetEntity<RewardEntityList>("Rewards").List.Select(x => x.Key));
    }
}
