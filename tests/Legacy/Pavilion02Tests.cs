using System.Collections.Generic;
using Models.Pavilion02;
using Xunit;

public class Pavilion02Tests
{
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
