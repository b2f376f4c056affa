/*
 * Checks the Brinenex word game: picking a word, a classroom round, the title banner, the
 * teacher's judging, balloon timing, the word draw and sticker pages. PickCat loads the project,
 * swaps the container's word and pack lists for two small JSON ones and picks Cat, so the round
 * test and the draw test start from the same word set.
 */
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using JalsaTia.Brinenex.Data.DataStore.Timeline;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Domain.Model;
using JalsaTia.Brinenex.Domain.UseCase;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Common.Advertise.Data.DataStore;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.Projects.Application.Enumerates;
using UniRx;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityModule.AssetBundleManagement;
using UnityModule.ContextManagement;
using Xunit;

[Collection("Engine")]
public class BrinenexTests
{
    /// <summary>
    /// One shared instance, so Assert.Same can check that a balloon holds this very model.
    /// </summary>
    static readonly WordModel Cat = new WordModel(WordType.Cat, null);

    // Brinenex opened from the menu, the picked word Cat in pack Animals1 with Dog.
    static void PickCat()
    {
        new PavilionLoaderUseCase.Factory().Create().Load(ProjectName.Brinenex);
        var container = GenericEntityContainerDataStore.CreateDefaultInstance();
        // Removes earlier word and pack lists so only the two made below can be found.
        container.EntityList.RemoveAll(x => x is WordList || x is PackWordList);
        var words = ScriptableObject.CreateInstance<WordList>();
        JsonUtility.FromJsonOverwrite("{\"list\":[{\"key\":1},{\"key\":3}]}", words);
        var packs = ScriptableObject.CreateInstance<PackWordList>();
        // Pack key 0 lists word keys 1 and 3, the two keys the word list holds.
        JsonUtility.FromJsonOverwrite("{\"list\":[{\"key\":0,\"value\":[1,3]}]}", packs);
        container.EntityList.AddRange(new ScriptableObject[] { words, packs });
        new SelectWordPresenter.Factory().Create().OnClickCardSet(Cat);
    }

    static BalloonModel Balloon(WordType type) => new BalloonModel { WordModel = new WordModel(type, null) };

    [Fact]
    public void A_round_answers_by_the_picked_word_then_counts_a_play_and_moves_on()
    {
        StandIn.Engine.Reset();
        PickCat();
        Assert.Equal("Brinenex_Title", ContextManager.CurrentProject.As<IDownloadableProjectContext>().InitialSceneName);
        var store = new GameObject().AddComponent<GameClassroomDataStore>();
        foreach (var name in new[] { TimelineName.GameClassroom.Start, TimelineName.GameClassroom.Finish })
            store.TimelineEntityList.Add(new TimelineEntity.GameClassroom { Name = name, PlayableDirector = new GameObject().AddComponent<PlayableDirector>() });
        var classroom = new GameClassroomPresenter.Factory().Create();
        // plays is the live reactive count; before keeps its starting value so the round can be
        // checked to add exactly one.
        var plays = new PlayCountUseCase.Factory().Create().GetPlayCountModel().PlayCount;
        var before = plays.Value;
        var right = 0;
        classroom.CorrectAsObservable().Subscribe(_ => right++);
        classroom.StartScene();
        classroom.Answer(Balloon(WordType.Cat));
        classroom.FinishGame();
        // Half a second of engine time after FinishGame, before the play count and scene history
        // are checked.
        StandIn.Engine.Run(0.5f);
        Assert.Equal(1, right);
        Assert.Equal(before + 1, plays.Value);
        Assert.Contains("+Common_Transition", SceneManager.History);
    }

    [Fact]
    public void A_tap_on_the_title_banner_opens_its_url()
    {
        StandIn.Engine.Reset("Brinenex_Title");
        // Destroying these factory singletons makes the banner store and use case anew, so they
        // fetch from the server set up below.
        Factory<BannerDataStore>.Destroy();
        Factory<TitleAdvertiseUseCase>.Destroy();
        var store = new GameObject().AddComponent<TitleDataStore>();
        store.TimelineEntityList.Add(new TimelineEntity.Title { Name = TimelineName.Title.Show, PlayableDirector = new GameObject().AddComponent<PlayableDirector>() });
        var title = new GameObject().AddComponent<JalsaTia.Brinenex.Presentation.View.Title.Controller>();
        // The banner list is served only inside this using, and Until waits there for the banner
        // to arrive.
        using (new World.Server("{\"banners\":[{\"id\":1,\"place_code\":\"brinenex_title\",\"redirect_url\":\"https://example.com/brinenex\"}]}"))
        {
            StandIn.Engine.Step();
            title.Presenter.LoadTitleAdvertiseScene();
            Assert.True(World.Until(() => title.Presenter.AdvertiseUseCase.GetBannerModel() != null));
        }
        new TitleAdvertisePresenter.Factory().Create().OnBannerClick();
        // Last is the most recent of the opened URLs.
        Assert.Equal("https://example.com/brinenex", Application.OpenedURLs.Last());
    }

    [Fact]
    public void The_teacher_judges_a_balloon_by_its_word_type()
    {
        var teacher = new TeacherUseCase.Factory().Create();
        teacher.SelectedWordModel = Cat;
        var judged = new List<bool>();
        using (teacher.CorrectSubject.Subscribe(_ => judged.Add(true)))
        using (teacher.IncorrectSubject.Subscribe(_ => judged.Add(false)))
        {
            // A Cat balloon matches the picked Cat and a Dog balloon does not, so the expected
            // order is true then false; the usings end both subscriptions.
            teacher.AnswerSubject.OnNext(Balloon(WordType.Cat));
            teacher.AnswerSubject.OnNext(Balloon(WordType.Dog));
        }
        Assert.Equal(new[] { true, false }, judged);
    }

    [Fact]
    public void Nine_balloons_stay_open_three_seconds_and_reopen_only_after_a_drawn_gap()
    {
        var balloons = new BalloonUseCase.Factory().Create();
        var all = new List<IBalloonModel>();
        balloons.InitializeBalloonSubject.Subscribe(all.Add);
        // Subscribing after Create still receives nine balloons with Ids 1 to 9, as the test
        // expects.
        Assert.Equal(Enumerable.Range(1, 9), all.Select(x => x.Id));
        var balloon = all[0];
        balloons.Clear();
        balloons.ActionBalloon(balloon, Cat, 0.5f);
        // At 0.5 seconds after Clear the balloon is expected to stay invisible.
        Assert.Equal(BalloonState.Invisible, balloon.State.Value);
        balloons.ActionBalloon(balloon, Cat, 21f);
        Assert.Same(Cat, balloon.WordModel);
        // At 21 the balloon took Cat; at 23.9 it is within three seconds of that and shown, and at
        // 24.1 it is past 24 and hidden again.
        balloons.ActionBalloon(balloon, null, 23.9f);
        Assert.Equal(BalloonState.Visible, balloon.State.Value);
        balloons.ActionBalloon(balloon, null, 24.1f);
        Assert.Equal(BalloonState.Invisible, balloon.State.Value);
    }

    [Fact]
    public void A_balloon_word_is_the_picked_one_two_times_in_three_and_else_another_of_its_pack()
    {
        PickCat();
        // A fixed seed makes the 90 draws repeat; at two in three for Cat, about 30 are others,
        // and 20 to 40 leaves room around that.
        Random.InitState(27);
        var words = new WordUseCase.Factory().Create();
        var others = Enumerable.Range(0, 90).Select(_ => words.SelectAnswerWord()).Where(x => x != Cat).ToList();
        Assert.All(others, x => Assert.Equal(WordType.Dog, x.Type));
        Assert.InRange(others.Count, 20, 40);
    }

    [Fact]
    public void A_sticker_page_holds_four_boxes_of_five_numbers()
    {
        var boxes = new BoxUseCase.Factory().Create().GetBoxModelList(2);
        // Page 2 starts at 21 and boxes step by five: four boxes of five make twenty numbers a
        // page, so page 2 begins after the first twenty.
        Assert.Equal(new[] { 21, 26, 31, 36 }, boxes.Select(x => x.StartNumber.Value));
    }
}
