using System.Collections.Generic;
using System.IO;
using System.Linq;
using CAFU.Generics.Data.DataStore;
using CAFU.KeyValueStore.Domain.Repository;
using CAFU.TurnBasedStrategy.Domain.UseCase;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Common.Projects.Data.Entity;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.UseCase;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter.Map;
using JalsaTia.Solbevio.Presentation.Presenter.MapDice;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityModule.ContextManagement;
using Xunit;

[Collection("Engine")]
public class SolbevioTests
{
    static DefaultKeyValueRepository Store(string path) => new DefaultKeyValueRepository.Factory().Create(path);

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
        IDiceRollSendPresenterExtension.ForceDiceNumber = 6;
        try
        {
            map.StartRollDice(SceneName.Map_Dice);
            StandIn.Engine.Run(0.1f);
            Assert.Contains("+Solbevio_Map_Dice", SceneManager.History);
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
        for (var i = 0; i < 4; i++, turns.NextTurn())
            seen.Add((turns.Model.Round.Value, turns.Model.Turn.Value, turns.Model.CurrentPlayerId));
        Assert.Equal(new[] { (0, 0, 4), (0, 1, 8), (0, 2, 6), (1, 0, 4) }, seen);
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
        players.Finish(1, 2, 0);
        players.Finish(2, 1, 2);
        players.Finish(3, 2, 1);
        var items = new Dictionary<int, ItemModel> { [10] = new ItemModel { Id = 10, Score = 5 }, [20] = new ItemModel { Id = 20, Score = 14 } };
        players.SummerizeScores(items);
        var p = players.Map;
        Assert.Equal(new[] { 2, 1, 3 }, new[] { 1, 2, 3 }.Select(id => p[id].ArrivalRank));
        Assert.Equal(new[] { 15, 10, 15 }, new[] { 1, 2, 3 }.Select(id => p[id].TotalScore));
        Assert.Equal(new[] { 1, 3, 1 }, new[] { 1, 2, 3 }.Select(id => p[id].TotalRank));
    }
}
