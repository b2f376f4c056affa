using System.Linq;
using Models.Pavilion03;
using Xunit;

public class Pavilion03Tests
{
    [Fact]
    public void TheCarsIndexGivesItsModelTwoIndexesAModel()
    {
        var car = Car.instance;
        car.Initialize();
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
            if (i == 1) data.Initialize();
            return option;
        }).ToList();
        foreach (var round in new[] { picked.Take(3), picked.Skip(3) })
        {
            var options = round.ToList();
            Assert.Single(options, o => o <= GameData.OrderOption.Oil_03 && o >= GameData.OrderOption.Oil_01);
            Assert.Contains(GameData.OrderOption.Tire, options);
            Assert.Contains(GameData.OrderOption.Wash, options);
        }
    }
}
