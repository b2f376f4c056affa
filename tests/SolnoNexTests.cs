using System;
using System.Linq;
using CAFU.Core.Utility;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.UseCase;
using JalsaTia.SolnoNex.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Engine = StandIn.Engine;

/// <summary>
/// Tests in the same xUnit collection run one after another, so the shared engine and singletons
/// are never touched by two tests at once.
/// </summary>
[Collection("Engine")]
public class SolnoNexTests
{
    /// <summary>
    /// Orders are looked up per person in this order, so in a list built from it Father is index 0,
    /// Mother 1 and Brother 2.
    /// </summary>
    static readonly PersonType[] Family = { PersonType.Father, PersonType.Mother, PersonType.Brother };

    /// <summary>
    /// Keeps the last verdict the presenter reports for a drop; it starts false, so a drop that
    /// reports nothing reads as refused.
    /// </summary>
    class Receiver : IDropResultReceiver
    {
        public bool Result;
        public void OnReceiveResult(bool result) => Result = result;
    }

    /// <summary>
    /// Plays one whole drop gesture (state stream, button click, drop on a person) and returns
    /// whether the presenter accepted it.
    /// </summary>
    static bool Drop(DropFruitPresenter presenter, FruitType fruit, PersonType person)
    {
        var receiver = new Receiver();
        // Only the subscription matters here; the values on the dropping-state stream are
        // discarded.
        presenter.OnChangeDroppingFruitState(fruit).Subscribe();
        presenter.OnClickFruitButton(fruit);
        presenter.OnFruitDropped(fruit, person, true, receiver);
        return receiver.Result;
    }

    [Fact]
    public void Each_bowl_takes_the_two_fruits_its_person_ordered_and_no_other()
    {
        Engine.Reset();
        Factory<OrderUseCase>.Destroy();
        // Built after the order singleton is destroyed, so the presenter reads freshly drawn
        // orders.
        var presenter = new DropFruitPresenter.Factory().Create();
        var served = false;
        presenter.OnDropAllCorrectFruitAsObservable().Subscribe(_ => served = true);
        foreach (var person in Family)
        {
            var fruits = presenter.GetOrderModel(person).FruitTypeMap;
            // The first fruit in enum order that this person did not order must be refused; the
            // ordered pair is then dropped Second before First, which shows the order within a
            // pair does not matter.
            Assert.False(Drop(presenter, Enum.GetValues<FruitType>().First(f => !fruits.ContainsValue(f)), person));
            Assert.True(Drop(presenter, fruits[FruitIndex.Second], person));
            Assert.True(Drop(presenter, fruits[FruitIndex.First], person));
        }
        Assert.True(served);
        // Once all three persons have both of their fruits, no person is left waiting.
        Assert.Equal(0, presenter.GetRemainingPersonCount());
    }

    [Fact]
    public void Orders_share_no_cereal_and_no_fruit_and_only_the_ordered_cereal_is_correct()
    {
        Factory<OrderUseCase>.Destroy();
        var orders = new OrderUseCase.Factory().Create();
        var models = Family.Select(orders.GetOrderModel).ToList();
        // Three distinct cereal types and six distinct fruits across three two-fruit orders mean
        // no two persons share either.
        Assert.Equal(3, models.Select(x => x.LorvoraType).Distinct().Count());
        Assert.Equal(6, models.SelectMany(x => new[] { x.FruitTypeMap[FruitIndex.First], x.FruitTypeMap[FruitIndex.Second] }).Distinct().Count());
        // The string records the order in which the correct and incorrect events fire.
        var answers = "";
        orders.OnCorrectLorvoraSelectedAsObservable().Subscribe(_ => answers += "+");
        orders.OnIncorrectLorvoraSelectedAsObservable().Subscribe(_ => answers += "-");
        // Mother is index 1, so models[1] holds her own cereal and gives "+", while models[0] is
        // Father's and gives "-".
        orders.SelectAnswer(PersonType.Mother, models[1].LorvoraType);
        orders.SelectAnswer(PersonType.Mother, models[0].LorvoraType);
        Assert.Equal("+-", answers);
    }

    /// <summary>
    /// Resets the engine, sets the scene and starts tilting; the latest tilt ratio, pour duration
    /// and fill level are kept in locals that the returned closures read, so a test sees the
    /// current values after each drag or engine run.
    /// </summary>
    static FillingUseCase Filling(SceneName scene, out Func<float> tilt, out Func<float> time, out Func<FillAmount> amount)
    {
        Engine.Reset();
        var filling = new FillingUseCase.Factory().Create();
        filling.SetCurrentSceneName(scene);
        var t = 0f; var d = 0f; var a = FillAmount.Empty;
        filling.OnChangeTiltRatioAsObservable().Subscribe(x => t = x);
        filling.OnChangeFillingDurationAsObservable().Subscribe(x => d = x);
        filling.OnChangeFillAmountAsObservable().Subscribe(x => a = x);
        tilt = () => t; time = () => d; amount = () => a;
        filling.BeginTilt();
        return filling;
    }

    /// <summary>
    /// Sends a vertical pointer delta as a drag; a positive y moves the pack toward upright
    /// pouring.
    /// </summary>
    static void Drag(FillingUseCase filling, float y) => filling.Tilt(new PointerEventData(null) { delta = new Vector2(0, y) });

    [Fact]
    public void Dragging_up_tilts_the_pack_which_pours_from_0_6_and_twice_as_fast_from_0_9()
    {
        var filling = Filling(SceneName.PourLorvora, out var tilt, out var time, out _);
        // Dragging down from rest leaves the reported tilt at 0.
        Drag(filling, -100);
        Assert.Equal(0f, tilt());
        Drag(filling, 300);
        // The checks in this test fit 400 pixels of net upward drag for a full tilt: -100 then
        // +300 nets 200, which is 0.5.
        Assert.Equal(0.5f, tilt());
        Engine.Run(1);
        // At 0.5, below the 0.6 threshold, a full second adds no pour time.
        Assert.Equal(0f, time());
        Drag(filling, 40);
        Engine.Run(1);
        // +40 more nets 240, which is 0.6, so one second pours at the normal rate; precision 1
        // lets frame steps leave a small rounding gap.
        Assert.Equal(1f, time(), 1);
        Drag(filling, 1000);
        Assert.Equal(1f, tilt());
        Engine.Run(0.5f);
        // At full tilt, 0.9 or more, half a second adds about one more second of pour time, which
        // is double rate.
        Assert.Equal(2f, time(), 1);
    }

    [Fact]
    public void The_level_is_the_pour_time_in_fifths_of_3_5_s_for_cereal_and_3_3_s_for_milk_and_an_overflow_empties_the_bowl()
    {
        foreach (var (scene, level) in new[] { (SceneName.PourLorvora, FillAmount.Fill02), (SceneName.PourMilk, FillAmount.Small) })
        {
            var filling = Filling(scene, out _, out var time, out var amount);
            // 300 pixels from rest is past 0.6, so pouring runs at the normal rate.
            Drag(filling, 300);
            Engine.Run(1.7f);
            // 1.7 s is about 2.4 fifths of 3.5 s and about 2.6 fifths of 3.3 s, so cereal reads
            // Fill02 and milk reads Small.
            Assert.Equal(level, amount());
            // An overflow resets both the fill level and the accumulated pour time.
            filling.SetFillingStatus(FillingStatus.Overflow);
            Assert.Equal((FillAmount.Empty, 0f), (amount(), time()));
        }
    }

    [Fact]
    public void The_result_sums_the_points_of_the_three_games_stars()
    {
        Factory<EvaluationUseCase>.Destroy();
        var evaluation = new EvaluationUseCase.Factory().Create();
        // No star set yet gives 9, which is three games at 3 each; Star1 for milk and Star2 for
        // fruit then give 1 + 2 + 3 = 6.
        Assert.Equal(9, evaluation.GetResultSummary());
        evaluation.SetStar(SceneName.PourMilk, StarType.Star1);
        evaluation.SetStar(SceneName.DropFruit, StarType.Star2);
        Assert.Equal(6, evaluation.GetResultSummary());
    }
}
