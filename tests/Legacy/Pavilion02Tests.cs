using System.Collections.Generic;
using Models.Pavilion02;
using Xunit;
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
        var order = $"Pavilion02/Order/VO_customer_{Customer.instance.typeLowerString}_{Hamburg.instance.typeLowerString}";
        Assert.True(LegacyScene.Until(() => Loader.instance.GetAudioSource("Voice")?.clip?.name.EndsWith(order) == true, 15f));
        Assert.True(LegacyScene.Until(() => root.GetContainer<Assemblies.Pavilion02.Prepare.Container>() != null, 30f));
    }

    [Fact]
    public void Each_hamburg_comes_with_its_sauce_and_price()
    {
        var sauces = new Dictionary<Hamburg.Type, Hamburg.SauceType>();
        var prices = new Dictionary<Hamburg.Type, int>();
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
}
