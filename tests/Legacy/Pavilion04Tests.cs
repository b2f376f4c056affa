using System.Linq;
using Models.Pavilion04;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[Collection("Engine")]
public class Pavilion04Tests
{
    [Fact]
    public void EachRoundOfPatientsAsksForEveryTreatmentOnce()
    {
        var data = GameData.instance;
        var picked = Enumerable.Range(0, 8).Select(_ => { data.SelectOrderOption(); return data.orderOption; }).ToList();
        var treatments = new[] { GameData.OrderOption.Cavity, GameData.OrderOption.Cleaning, GameData.OrderOption.Extract, GameData.OrderOption.Brushing };
        Assert.Equal(treatments.OrderBy(o => o), picked.Take(4).OrderBy(o => o));
        Assert.Equal(treatments.OrderBy(o => o), picked.Skip(4).OrderBy(o => o));
    }

    [Fact]
    public void A_tooth_under_the_dental_mirror_is_checked_where_it_shows_on_the_screen()
    {
        var root = LegacyScene.Open<Assemblies.Pavilion04.Root, Assemblies.Pavilion04.Title.Container, Assemblies.Pavilion04.DentalMirror.Container>();
        Assemblies.Pavilion04.DentalMirror.Tooth[] teeth = null;
        Assert.True(LegacyScene.Until(() => (teeth = root.GetComponentsInChildren<Assemblies.Pavilion04.DentalMirror.Tooth>()).Length == 20 && teeth.All(t => t.performed), 10f));
        var tooth = teeth.Single(t => t.index == 4);
        // The screen shows the canvas's 2272 units across its 1334 pixels; a tap just under the tooth's top.
        var at = (tooth.position - new Vector2(0, 20)) * 1334f / 2272f + new Vector2(667, 375);
        var screen = root.GetContainer<Assemblies.Pavilion04.DentalMirror.Container>().gameObject;
        Assert.True(LegacyScene.Until(() => ExecuteEvents.Execute(screen, new PointerEventData(null) { position = at }, ExecuteEvents.pointerDownHandler) && tooth.disabled, 10f));
        Assert.Equal(new[] { tooth }, teeth.Where(t => t.disabled));
    }
}
