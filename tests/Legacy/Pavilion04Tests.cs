using System.Linq;
using Models.Pavilion04;
using Xunit;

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
}
