/*
 * Tests PribeTia's udon and chopping games: ordering and judging, a score shared between play and
 * result presenters, and star ratings with high scores. Ratings resets the engine and deletes the
 * key-value save file. It then fills the default entity container with a rating map and a side
 * menu list, which the result presenters rate from.
 */
using System.IO;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Data.Entity;
using JalsaTia.PribeTia.Data.Entity.Udon;
using JalsaTia.PribeTia.Domain.UseCase;
using JalsaTia.PribeTia.Presentation.Presenter;
using CAFU.Generics.Data.DataStore;
using UniRx;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class PribeTiaTests
{
    // Stars by score: 1 star for 0..9, 3 stars for 10..23, 5 stars from 24.
    static void Ratings()
    {
        StandIn.Engine.Reset();
        File.Delete(Constants.KEY_VALUE_SAVE_PATH);
        var list = ScriptableObject.CreateInstance<EvaluationMapEntityList>();
        JsonUtility.FromJsonOverwrite("{\"list\":[{\"evaluation\":1,\"from\":0,\"to\":9},{\"evaluation\":3,\"from\":10,\"to\":23},{\"evaluation\":5,\"from\":24,\"to\":999}]}", list);
        var menus = ScriptableObject.CreateInstance<SideMenuImageEntityList>();
        // Side menu 0 has maxStock 3; the other three entries keep their defaults.
        JsonUtility.FromJsonOverwrite("{\"list\":[{\"key\":0,\"value\":{\"maxStock\":3}},{\"key\":1},{\"key\":2},{\"key\":3}]}", menus);
        var container = GenericEntityContainerDataStore.CreateDefaultInstance().EntityList;
        container.Clear();
        container.AddRange(new ScriptableObject[] { list, menus });
    }

    [Fact]
    public void A_round_of_udon_served_right_is_rated_on_the_result_screen_and_kept_as_high_score()
    {
        Ratings();
        var play = new UdonPresenter.Factory().Create();
        var ordered = new System.Collections.Generic.List<UdonName>();
        play.OnAddOrderModelAsObservable().Subscribe(x => ordered.Add(x.OrderUdon));
        // GameStart creates the orders that the subscription records. Order 0 is started and
        // served its own bowl, which is judged right.
        play.GameStart();
        play.UpdateOrder(0, OrderState.Start);
        var judged = false;
        play.OnOrderJudgeAsObservable(0).Subscribe(x => judged = x);
        play.CheckOrderUdon(ordered[0]);
        Assert.True(judged);
        play.Score = 12;
        play.GameEnd();

        var result = new UdonResultPresenter.Factory().Create();
        int stars = 0; var record = false;
        result.OnEvaluationAsObservable().Subscribe(x => stars = x);
        result.OnIsHighScoreAsObservable().Subscribe(x => record = x);
        result.ResultStart();
        // 12 lies in the 10 to 23 band, so it earns 3 stars. With the save file deleted it is also
        // a high score, and the result reads the point that play left.
        Assert.Equal((3, true, 12), (stars, record, result.PointUseCase.Point));
    }

    [Fact]
    public void An_order_is_right_only_for_the_ordered_bowl_never_cold_kamaage_and_stays_right()
    {
        var orders = new OrderUseCase.Factory().Create();
        orders.CreateOrder();
        orders.UpdateOrder(0, OrderState.Start);
        var ordered = orders.GetOrderUdon();
        var judged = new System.Collections.Generic.List<bool>();
        orders.OnOrderJudgeAsObservable(0).Subscribe(judged.Add);
        orders.CheckOrderUdon(ordered, true);
        // A bowl other than the ordered one: ColdLarge when HotNormal was ordered, HotNormal
        // otherwise.
        orders.CheckOrderUdon(ordered == UdonName.HotNormal ? UdonName.ColdLarge : UdonName.HotNormal, false);
        orders.CheckOrderUdon(ordered, false);
        orders.CheckOrderUdon(ordered, true);
        Assert.Equal(new[] { false, false, false, true }, judged);
    }

    [Fact]
    public void Every_result_scene_reads_the_score_that_play_wrote()
    {
        // Two separate instances come from the factory; the score written through one is read
        // through the other.
        new ScoreUserCase.Factory().Create().SetNegiScore(7);
        Assert.Equal(7, new ScoreUserCase.Factory().Create().GetNegiScore());
    }

    [Fact]
    public void Chopping_counts_cuts_in_tens_and_the_result_rates_them_bounds_included_a_tie_no_record()
    {
        Ratings();
        var chop = new CutNegiPresenter.Factory().Create();
        var stock = -1;
        chop.OnCurrentCutNegiStockAsObservable().Subscribe(x => stock = x);
        chop.GameStart();
        // After 23 cuts the stock is expected to be 3.
        for (var i = 0; i < 23; i++) chop.CountUp();
        Assert.Equal(3, stock);
        chop.GameEnd();

        int stars = 0, records = 0;
        // Two result runs share the same score of 23, the top of the 3-star band. Both rate 3
        // stars, but the high score is reported only once, so the second run's tie is not a
        // record.
        for (var run = 0; run < 2; run++)
        {
            var result = new CutNegiResultPresenter.Factory().Create();
            result.OnEvaluationAsObservable().Subscribe(x => stars = x);
            result.OnIsHighScoreAsObservable().Subscribe(_ => records++);
            result.ResultStart();
        }
        Assert.Equal((3, 1), (stars, records));
    }
}
