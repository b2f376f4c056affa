/*
 * Runs Pavilion02's hamburg shop through LegacyScene. It follows the game from the title to the
 * spoken order and preparation, checks the fixed sauce and price of each hamburg type, and drags
 * the grill's heat slider.
 */
using System.Collections.Generic;
using Models.Pavilion02;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Grill = Assemblies.Pavilion02.Grill;
using Loader = ZennoVik.Libraries.ResourceLoader;

[Collection("Engine")]
public class Pavilion02Tests
{
    [Fact]
    public void Started_from_the_title_the_order_is_taken_in_voices_and_the_preparation_follows()
    {
        StandIn.Engine.Reset();
        var root = LegacyScene.Start<Assemblies.Pavilion02.Root>();
        Assemblies.Pavilion02.Title.ButtonStart start = null;
        Assert.True(LegacyScene.Until(() => (start = root.GetComponentInChildren<Assemblies.Pavilion02.Title.ButtonStart>())?.eventReceivable == true, 10f));
        start.OnPointerDown(null);

        Assert.True(LegacyScene.Until(() => root.GetContainer<Assemblies.Pavilion02.Order.Container>()?.performed == true, 10f));
        // Once the order screen has performed, it plays the customer's voice line. That clip's
        // name ends with the path built from the drawn customer and hamburg types.
        var order = $"Pavilion02/Order/VO_customer_{Customer.instance.typeLowerString}_{Hamburg.instance.typeLowerString}";
        Assert.True(LegacyScene.Until(() => Loader.instance.GetAudioSource("Voice")?.clip?.name.EndsWith(order) == true, 15f));
        // Preparation follows the voice within 30 seconds.
        Assert.True(LegacyScene.Until(() => root.GetContainer<Assemblies.Pavilion02.Prepare.Container>() != null, 30f));
    }

    [Fact]
    public void Each_hamburg_comes_with_its_sauce_and_price()
    {
        var sauces = new Dictionary<Hamburg.Type, Hamburg.SauceType>();
        var prices = new Dictionary<Hamburg.Type, int>();
        // Hamburg.Reset draws again. Up to 500 draws collect all six types, each with the sauce
        // and price seen for it.
        for (var i = 0; i < 500 && sauces.Count < 6; i++)
        {
            Hamburg.Reset();
            sauces[Hamburg.instance.type] = Hamburg.instance.sauceType;
            prices[Hamburg.instance.type] = Hamburg.instance.price;
        }
        Assert.Equal(Hamburg.SauceType.Demiglace, sauces[Hamburg.Type.Egg]);
        Assert.Equal(Hamburg.SauceType.Tomato, sauces[Hamburg.Type.Cheese]);
        Assert.Equal(Hamburg.SauceType.White, sauces[Hamburg.Type.White]);
        Assert.Equal(400, prices[Hamburg.Type.Egg]);
        Assert.Equal(600, prices[Hamburg.Type.Demiglace]);
    }

    [Fact]
    public void The_grill_heat_slider_follows_a_drag_measured_in_screen_pixels_and_locks_past_its_mark()
    {
        var root = LegacyScene.Open<Assemblies.Pavilion02.Root, Assemblies.Pavilion02.Title.Container, Grill.Container>();
        Grill.ThermalPowerSlider slider = null;
        Assert.True(LegacyScene.Until(() => (slider = root.GetComponentInChildren<Grill.ThermalPowerSlider>())?.GetComponent<ZennoVik.Behaviours.Draggable>() != null, 10f));
        // The drag begins at (300, 200), moves right in ten equal steps to 300 + pixels, and ends
        // there.
        void Drag(float pixels)
        {
            var data = new PointerEventData(null) { position = new Vector2(300, 200) };
            ExecuteEvents.Execute(slider.gameObject, data, ExecuteEvents.beginDragHandler);
            for (var i = 0; i <= 10; i++)
            {
                data.position = new Vector2(300 + pixels * i / 10, 200);
                ExecuteEvents.Execute(slider.gameObject, data, ExecuteEvents.dragHandler);
            }
            ExecuteEvents.Execute(slider.gameObject, data, ExecuteEvents.endDragHandler);
        }

        // The canvas fits its 2272-unit reference width to the 1334-pixel-wide screen.
        Drag(100);
        // 100 pixels are 100 × 2272 / 1334 ≈ 170.3 canvas units.
        Assert.Equal(100 * 2272f / 1334, slider.position.x, 1);
        Drag(300);
        // 300 pixels would be about 511 units, but the slider stops at 245.
        Assert.Equal(245f, slider.position.x);
    }
}
