/*
 * Checks Pavilion03's car model derived from its index and the order options dealt per round. It
 * also wipes the window screen's dirt away with drags.
 */
using System.Linq;
using Models.Pavilion03;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Window = Assemblies.Pavilion03.Window;

[Collection("Engine")]
public class Pavilion03Tests
{
    [Fact]
    public void TheCarsIndexGivesItsModelTwoIndexesAModel()
    {
        var car = Car.instance;
        car.Initialize();
        // The model is (index - 1) / 2 taken as an enum, so indexes come in pairs: 7 gives 3 (Suv)
        // and 2 gives 0 (Normal). A fresh Initialize draws an index from 1 to 10.
        car.index = 7;
        Assert.Equal(Car.Model.Suv, car.model);
        car.Initialize();
        car.index = 2;
        Assert.Equal(Car.Model.Normal, car.model);
        car.Initialize();
        Assert.InRange(car.index, 1, 10);
        Assert.Equal((Car.Model)((car.index - 1) / 2), car.model);
    }

    [Fact]
    public void EachRoundOfOrdersAsksForOneOilTheTyresAndTheWashOnce()
    {
        var data = GameData.instance;
        var picked = Enumerable.Range(0, 6).Select(i =>
        {
            data.SelectOrderOption();
            var option = data.orderOption;
            // Calling Initialize after the second pick does not restart the round. The first three
            // picks still hold one oil, the tyres and the wash, and so do the next three.
            if (i == 1) data.Initialize();
            return option;
        }).ToList();
        foreach (var round in new[] { picked.Take(3), picked.Skip(3) })
        {
            var options = round.ToList();
            // The oils are the enum values from Oil_01 to Oil_03, and exactly one of them comes
            // per round.
            Assert.Single(options, o => o <= GameData.OrderOption.Oil_03 && o >= GameData.OrderOption.Oil_01);
            Assert.Contains(GameData.OrderOption.Tire, options);
            Assert.Contains(GameData.OrderOption.Wash, options);
        }
    }

    [Fact]
    public void Wiping_each_part_of_the_window_on_the_screen_clears_its_dirt()
    {
        var root = LegacyScene.Open<Assemblies.Pavilion03.Root, Assemblies.Pavilion03.Title.Container, Window.Container>();
        Window.Container screen = null;
        // The screen takes strokes once its opening voice has started.
        Assert.True(LegacyScene.Until(() => (screen = root.GetContainer<Window.Container>())?.performed == true
            && ZennoVik.Libraries.ResourceLoader.instance.IsPlayingVoice(), 10f));
        var dirts = root.GetComponentInChildren<Window.Dirts>();
        // There are five dirt children before wiping.
        Assert.Equal(5, dirts.transform.childCount);

        // Thirty strokes in each part of the 1334x750 screen: upper left, upper right, lower left, middle and right.
        foreach (var (x, y) in new[] { (300, 600), (1000, 600), (200, 150), (667, 150), (1200, 150) })
        {
            // At each point the test presses, drags thirty times in place and plays one second.
            // Afterwards no dirt child is left.
            var data = new PointerEventData(null) { position = new Vector2(x, y) };
            ExecuteEvents.Execute(screen.gameObject, data, ExecuteEvents.pointerDownHandler);
            for (var i = 0; i < 30; i++) ExecuteEvents.Execute(screen.gameObject, data, ExecuteEvents.dragHandler);
            StandIn.Engine.Run(1f);
        }
        Assert.Equal(0, dirts.transform.childCount);
    }
}
