/*
 * Plays Pavilion04's dental game through LegacyScene. It covers the treatments dealt per round, a
 * full brushing round, the smile screen's halfway hand-off to the cavity treatment, and a tap on a
 * tooth through the dental mirror. Screen points come from canvas positions, either through the
 * root's camera2D or by scaling 2272 canvas units to 1334 pixels about the screen centre.
 */
using System.Linq;
using Models.Pavilion04;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using ZennoVik;
using Brushing = Assemblies.Pavilion04.Brushing;
using Rect = ZennoVik.Assemblies.Core.Rect;

[Collection("Engine")]
public class Pavilion04Tests
{
    [Fact]
    public void EachRoundOfPatientsAsksForEveryTreatmentOnce()
    {
        var data = GameData.instance;
        // Eight picks make two rounds. Each half, once sorted, must equal the four treatments, so
        // none repeats within a round.
        var picked = Enumerable.Range(0, 8).Select(_ => { data.SelectOrderOption(); return data.orderOption; }).ToList();
        var treatments = new[] { GameData.OrderOption.Cavity, GameData.OrderOption.Cleaning, GameData.OrderOption.Extract, GameData.OrderOption.Brushing };
        Assert.Equal(treatments.OrderBy(o => o), picked.Take(4).OrderBy(o => o));
        Assert.Equal(treatments.OrderBy(o => o), picked.Skip(4).OrderBy(o => o));
    }

    [Fact]
    public void A_brushing_round_brushes_both_rows_rinses_and_ends_on_the_smile()
    {
        // The teeth and the background stand from the top centre, and the background's art is tall enough for its pan.
        var root = LegacyScene.Open<Assemblies.Pavilion04.Root, Assemblies.Pavilion04.Title.Container, Brushing.Container>(prefab =>
        {
            // The callback sees every prefab built, but only the teeth and the background are
            // changed.
            if (!(prefab is Brushing.Teeth || prefab is Brushing.Background)) return;
            var rect = (Rect)prefab;
            rect.anchor = Rect.Anchor.TopCenter;
            rect.pivot = Rect.Pivot.TopCenter;
            if (prefab is Brushing.Background) rect.size = new Vector2(2272, 2800);
        });
        Brushing.Container screen = null;
        Assert.True(LegacyScene.Until(() => (screen = root.GetContainer<Brushing.Container>())?.performed == true, 10f));
        // At turns a canvas point into the screen position that camera2D gives it.
        PointerEventData At(Vector2 p) => new PointerEventData(null) { position = root.camera2D.WorldToScreenPoint(p) };
        // Take presses every tool with that index at the screen point of the origin and reports
        // whether the screen now takes input. The waits retry it until it does.
        bool Take(int tool)
        {
            foreach (var t in screen.GetComponentsInChildren<Brushing.Tool>().Where(t => t.index == tool)) ExecuteEvents.Execute(t.gameObject, At(Vector2.zero), ExecuteEvents.pointerDownHandler);
            return !screen.disabled;
        }
        // Sorted by index, the first three teeth form the first row and the next three the second.
        var teeth = screen.GetComponentsInChildren<Brushing.Teeth>().OrderBy(t => t.index).ToArray();

        Assert.True(LegacyScene.Until(() => Take(0), 30f));
        for (var row = 0; row < 2; row++)
        {
            // Once the row is on the screen, the brush goes five times over each of its teeth, where the tooth stands now.
            Assert.True(LegacyScene.Until(() => !screen.disabled, 5f));
            foreach (var tooth in teeth.Skip(row * 3).Take(3))
                for (var stroke = 0; stroke < 5; stroke++)
                {
                    // The stroke aims half a tooth's height below its position from the root. That
                    // position is read again before each stroke because the teeth move while
                    // shown.
                    var at = (Vector2)tooth.gameObject.GetLocalPositionFromRoot() - new Vector2(0, tooth.rect.sizeDelta.y / 2);
                    ExecuteEvents.Execute(screen.gameObject, At(at), ExecuteEvents.dragHandler);
                    StandIn.Engine.Run(0.3f);
                }
            // Each brushed row adds three brushed teeth, giving 3 after the first row and 6 after
            // the second.
            Assert.Equal(row == 0 ? 3 : 6, teeth.Count(t => t.brushed));
        }
        // Tool 1 and then one drag at (0, -300) end the round, after which the smile container
        // opens.
        Assert.True(LegacyScene.Until(() => Take(1), 20f));
        ExecuteEvents.Execute(screen.gameObject, At(new Vector2(0, -300)), ExecuteEvents.dragHandler);
        Assert.True(LegacyScene.Until(() => root.GetContainer<Assemblies.Pavilion04.Smile.Container>() != null, 15f));
    }

    [Fact]
    public void Halfway_the_smile_sends_a_cavity_patient_on_to_the_cavity_treatment()
    {
        // The order option and process are set before Open, so the smile screen finds a cavity
        // patient at the halfway point.
        GameData.instance.orderOption = GameData.OrderOption.Cavity;
        GameData.instance.currentProcess = GameData.Process.HalfwayPoint;
        var root = LegacyScene.Open<Assemblies.Pavilion04.Root, Assemblies.Pavilion04.Title.Container, Assemblies.Pavilion04.Smile.Container>();
        Assert.True(LegacyScene.Until(() => root.GetContainer<Assemblies.Pavilion04.Cavity.Container>() != null, 20f));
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
        // The press is repeated each step until a handler takes it and the tooth is checked. After
        // that, only that tooth is disabled.
        Assert.True(LegacyScene.Until(() => ExecuteEvents.Execute(screen, new PointerEventData(null) { position = at }, ExecuteEvents.pointerDownHandler) && tooth.disabled, 10f));
        Assert.Equal(new[] { tooth }, teeth.Where(t => t.disabled));
    }
}
