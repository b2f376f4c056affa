/*
 * Tests Solbevio's board game: players drag characters onto slots, roll the dice and move along
 * the map, take turns by play order across rounds, and are scored at the end. The scene tests
 * point ContextManager at the Solbevio project and build their objects and data by hand. Use cases
 * persist through DefaultKeyValueRepository files, either the game's own path (deleted first) or a
 * random temporary one. A new use case loading the same file sees what an earlier one saved.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CAFU.Core.Utility;
using CAFU.DragDrop.Domain.Model;
using CAFU.Generics.Data.DataStore;
using CAFU.KeyValueStore.Domain.Repository;
using CAFU.TurnBasedStrategy.Domain.UseCase;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Common.Projects.Data.Entity;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.DataStore.Timeline;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.UseCase;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter.Map;
using JalsaTia.Solbevio.Presentation.Presenter.MapDice;
using JalsaTia.Solbevio.Presentation.Presenter.PlayerSelect;
using JalsaTia.Solbevio.Presentation.View.CharacterSelect;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityModule.ContextManagement;
using Xunit;

[Collection("Engine")]
public class SolbevioTests
{
    static DefaultKeyValueRepository Store(string path) => new DefaultKeyValueRepository.Factory().Create(path);

    // A drag of the object from where it stands to the point, as the event system sends it.
    static void Drag(Component view, Vector2 to)
    {
        // All three events carry the target position, so the drag is a single jump to the target.
        var data = new PointerEventData(null) { position = to };
        ExecuteEvents.Execute(view.gameObject, data, ExecuteEvents.beginDragHandler);
        ExecuteEvents.Execute(view.gameObject, data, ExecuteEvents.dragHandler);
        ExecuteEvents.Execute(view.gameObject, data, ExecuteEvents.endDragHandler);
    }

    // An object at the point with a box collider, the components and the model, whose id and collider are set as the scene sets them.
    static GameObject Placed<TModel>(Vector2 at, int id, params System.Type[] components) where TModel : Component
    {
        // The collider comes first and the model last; the 80x80 box is centred on the object's
        // position.
        var view = new GameObject(typeof(TModel).Name, components.Prepend(typeof(BoxCollider2D)).Append(typeof(TModel)).ToArray());
        view.transform.position = at;
        view.GetComponent<BoxCollider2D>().size = new Vector2(80, 80);
        World.Set(view.GetComponent<TModel>(), "id", id);
        World.Set(view.GetComponent<TModel>(), "collider2D", view.GetComponent<BoxCollider2D>());
        return view;
    }

    /// <summary>
    /// Faces[0] is the empty-slot image; Faces[1] to Faces[3] become the faces of characters 1 to
    /// 3.
    /// </summary>
    static readonly Sprite[] Faces = Enumerable.Range(0, 4).Select(_ => Sprite.Create(null, new Rect(), Vector2.zero)).ToArray();

    // CharacterSelect after two players were chosen, as its scene file holds it: three characters below three slots
    // (each showing its character's face, Faces[0] while empty) and the OK button, stepped past the show timeline.
    static (ImageOnSelected[] slots, Transform[] characters, ButtonDisableUntilPlayerFixed ok) CharacterSelect()
    {
        // The save file is deleted before Load, so SelectPlayer(2) starts from a fresh state and
        // leaves two players choosing.
        StandIn.Engine.Reset("Solbevio_CharacterSelect");
        Factory<TransitionUseCase>.Destroy();
        ContextManager.CurrentProject = ProjectContextEntityList.Instance.GetProjectContext(ProjectName.Solbevio);
        World.Asset<ItemEntityList>("{\"list\":[{\"Id\":1,\"ItemType\":6},{\"Id\":2,\"ItemType\":6},{\"Id\":3,\"ItemType\":6}]}");
        World.Asset<CharacterEntityList>("{\"list\":[{\"Id\":1},{\"Id\":2},{\"Id\":3}]}").List.ForEach(it => it.BustUpSprite = Faces[it.Id]);
        File.Delete(Constants.KeyValuePath);
        var players = new PlayerSelectPresenter.Factory().Create();
        players.Load();
        players.SelectPlayer(2);
        var timelines = new GameObject().AddComponent<CharacterSelectDataStore>();
        foreach (TimelineName.CharacterSelect name in System.Enum.GetValues(typeof(TimelineName.CharacterSelect)))
            timelines.TimelineEntityList.Add(new TimelineEntity.CharacterSelect { Name = name, PlayableDirector = new GameObject().AddComponent<PlayableDirector>() });
        new GameObject("controller").AddComponent<Controller>();
        // Slots 1 to 3 stand at x = 100, 200 and 300 on y = 0, each with its drop id as
        // PlayerOrder. Characters 1 to 3 stand at the same x on y = -300.
        var slots = new[] { 1, 2, 3 }.Select(id => Placed<DropModel>(new Vector2(100 * id, 0), id, typeof(ImageOnSelected)).GetComponent<ImageOnSelected>()).ToArray();
        foreach (var slot in slots)
            (slot.PlayerOrder, slot.DefaultSprite) = (slot.GetComponent<DropModel>().Id, Faces[0]);
        var characters = new[] { 1, 2, 3 }.Select(id => Placed<DragModel>(new Vector2(100 * id, -300), id, typeof(DraggableCharacter)).transform).ToArray();
        var ok = new GameObject("ok", typeof(Image), typeof(ButtonCharacterFixed)).AddComponent<ButtonDisableUntilPlayerFixed>();
        ok.DisableComponents = new Behaviour[0];
        StandIn.Engine.Run(0.1f);
        return (slots, characters, ok);
    }

    static IEnumerable<Sprite> Shown(ImageOnSelected[] slots) => slots.Select(it => it.GetComponent<Image>().sprite);

    [Fact]
    public void Two_players_drop_characters_on_their_slots_and_OK_goes_on_to_the_map()
    {
        var (slots, characters, ok) = CharacterSelect();

        // Characters 2 and 3 are dropped on slots 1 and 3. OK stays off, and the later check shows
        // slot 3 still on Faces[0].
        Drag(characters[1], slots[0].transform.position);
        Drag(characters[2], slots[2].transform.position);
        Assert.False(ok.Image.raycastTarget);
        // (210, 30) is 10 and 30 units from slot 2 at (200, 0), inside its box, so character 1
        // takes slot 2. With slots 1 and 2 filled, OK becomes raycastable.
        Drag(characters[0], new Vector2(210, 30));
        Assert.Equal(new[] { Faces[2], Faces[1], Faces[0] }, Shown(slots));
        Assert.True(ok.Image.raycastTarget);

        ExecuteEvents.Execute(ok.gameObject, new PointerEventData(null), ExecuteEvents.pointerDownHandler);
        Assert.True(World.Until(() => World.Loaded("Common_Transition")));
        new TransitionUseCase.Factory().Create().ReadyToToggleScene();
        Assert.True(World.Until(() => World.Loaded("Solbevio_Map")));
        // The saved play order begins with the characters on slots 1 and 2: 2, then 1.
        var turns = new RoundTurnUseCase(Store(Constants.KeyValuePath));
        turns.Load();
        Assert.Equal(new[] { 2, 1 }, turns.Model.PlayOrderList.Take(2));
    }

    [Fact]
    public void A_drag_ending_off_the_slots_fixes_nothing_and_a_character_or_slot_fixed_again_leaves_its_earlier_pair()
    {
        var (slots, characters, _) = CharacterSelect();

        Drag(characters[0], new Vector2(500, 500));
        Assert.Equal(new[] { Faces[0], Faces[0], Faces[0] }, Shown(slots));
        // Moving character 1 from slot 1 to slot 2 leaves slot 1 empty. Character 2 dropped on
        // slot 2 then takes it over, and character 1 does not return to slot 1.
        Drag(characters[0], slots[0].transform.position);
        Drag(characters[0], slots[1].transform.position);
        Assert.Equal(new[] { Faces[0], Faces[1], Faces[0] }, Shown(slots));
        Drag(characters[1], slots[1].transform.position);
        Assert.Equal(new[] { Faces[0], Faces[2], Faces[0] }, Shown(slots));
    }

    [Fact]
    public void A_roll_asks_for_the_dice_scene_then_moves_the_player_stopping_on_forced_squares_up_to_the_goal()
    {
        StandIn.Engine.Reset();
        ContextManager.CurrentProject = ProjectContextEntityList.Instance.GetProjectContext(ProjectName.Solbevio);
        var container = GenericEntityContainerDataStore.CreateDefaultInstance();
        container.EntityList.Add(ScriptableObject.CreateInstance<ItemEntityList>());
        container.EntityList.Add(ScriptableObject.CreateInstance<CharacterEntityList>());
        File.Delete(Constants.KeyValuePath);
        // Three players as CharacterSelect leaves them.
        var store = Store(Constants.KeyValuePath);
        // Three players with play order 1, 2 and 3, and their map states, are saved to the game's
        // own file for the map presenter to load.
        var turns = new RoundTurnUseCase(store);
        turns.Load();
        turns.SetUp(3, new[] { 1, 2, 3 });
        turns.Save();
        var players = new PlayerMapUseCase(store);
        players.Load();
        players.SetPlayers(1, new[] { 1, 2, 3 });
        players.InitGameState(500, new[] { 0, 1, 2 });
        players.Save();

        var map = new MapPresenter.Factory().Create();
        map.Load();
        // Every roll comes out 6 until the finally block puts -1 back, and that block runs even if
        // an assertion fails.
        IDiceRollSendPresenterExtension.ForceDiceNumber = 6;
        try
        {
            map.StartRollDice(SceneName.Map_Dice);
            StandIn.Engine.Run(0.1f);
            Assert.Contains("+Solbevio_Map_Dice", SceneManager.History);
            // The current player's position after each roll is 6, then 7. After player 1 is moved
            // to 36, the last roll would reach 42 but stops at 39, the goal, and the player is
            // finished.
            map.DecidedNumber();
            Assert.Equal(6, map.GetCurrentPlayerMapPosition());
            map.DecidedNumber();
            Assert.Equal(7, map.GetCurrentPlayerMapPosition());
            Assert.False(map.GetCurrentPlayer().IsFinished);
            map.LinearMapUseCase.MoveTo(1, 36);
            map.DecidedNumber();
        }
        finally
        {
            IDiceRollSendPresenterExtension.ForceDiceNumber = -1;
        }
        Assert.Equal(39, map.GetCurrentPlayerMapPosition());
        Assert.True(map.GetCurrentPlayer().IsFinished);
        map.Save();

        // A new dice presenter loading the saved file finds player 1 at 39 and finished.
        var dice = new MapDicePresenter.Factory().Create();
        dice.Load();
        Assert.Equal(39, dice.LinearMapUseCase.GetStepCount(1));
        Assert.True(dice.PlayerMapUseCase.Map[1].IsFinished);
    }

    [Fact]
    public void Turns_follow_the_play_order_and_a_wrap_starts_the_next_round()
    {
        var turns = new RoundTurnUseCase(null);
        turns.SetUp(3, new[] { 4, 8, 6 });
        var seen = new List<(int, int, int)>();
        // State is recorded before each NextTurn. Turns 0 to 2 of round 0 go to 4, 8 and 6 in the
        // given order, and the fourth wraps to round 1, turn 0, player 4.
        for (var i = 0; i < 4; i++, turns.NextTurn())
            seen.Add((turns.Model.Round.Value, turns.Model.Turn.Value, turns.Model.CurrentPlayerId));
        Assert.Equal(new[] { (0, 0, 4), (0, 1, 8), (0, 2, 6), (1, 0, 4) }, seen);
    }

    [Fact]
    public void A_turn_watcher_sees_the_player_of_a_loaded_game_and_the_turns_after_a_clear()
    {
        var store = Store(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
        var saved = new RoundTurnUseCase(store);
        saved.Load();
        saved.SetUp(3, new[] { 4, 8, 6 });
        saved.NextTurn();
        saved.NextTurn();
        saved.Save();
        var turns = new RoundTurnUseCase(store);
        turns.SetUp(2, new[] { 5, 7 });
        var seen = new List<int>();
        // The saved game is on player 6 after two NextTurn calls over 4, 8 and 6. Subscribed after
        // the setup with 5 and 7, the watcher is expected to see 5, 6, 4 and 7 across the Load,
        // the Clear, the second setup and the NextTurn.
        turns.Model.TurnStartedAsObservable.Subscribe(seen.Add);
        turns.Load();
        turns.Clear();
        turns.SetUp(2, new[] { 5, 7 });
        turns.NextTurn();
        Assert.Equal(new[] { 5, 6, 4, 7 }, seen);
    }

    [Fact]
    public void Scores_rank_arrival_add_items_and_the_wished_item_and_ties_share_a_rank()
    {
        var players = new PlayerMapUseCase(Store(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())));
        players.Load();
        players.SetPlayers(3, new[] { 1, 2, 3 });
        players.InitGameState(500, new[] { 10, 11, 12 });
        players.AddItem(1, 10);
        players.AddItem(3, 20);
        // Players 1 and 3 pass the same second argument to Finish and get arrival ranks 2 and 3,
        // in the order of their third argument; player 2 is first.
        players.Finish(1, 2, 0);
        players.Finish(2, 1, 2);
        players.Finish(3, 2, 1);
        var items = new Dictionary<int, ItemModel> { [10] = new ItemModel { Id = 10, Score = 5 }, [20] = new ItemModel { Id = 20, Score = 14 } };
        players.SummerizeScores(items);
        var p = players.Map;
        Assert.Equal(new[] { 2, 1, 3 }, new[] { 1, 2, 3 }.Select(id => p[id].ArrivalRank));
        // Players 1 and 3 both total 15 and share TotalRank 1. Player 2, with 10, is ranked 3, so
        // a tie skips the next rank.
        Assert.Equal(new[] { 15, 10, 15 }, new[] { 1, 2, 3 }.Select(id => p[id].TotalScore));
        Assert.Equal(new[] { 1, 3, 1 }, new[] { 1, 2, 3 }.Select(id => p[id].TotalRank));
    }
}
