using Models.Pavilion01;
using Models.Pavilion01.Enumerates;
using Xunit;

public class Pavilion01Tests
{
    [Fact]
    public void The_chosen_cake_gives_its_phase_script_and_ingredients()
    {
        Cake.instance.DeterminateCakeType(CakeType.Cake09);
        Assert.Equal(ContainerPreparePhase.CommonResourceReady, Prepare.instance.phaseList[0]);
        Assert.Contains(ContainerPreparePhase.Pour, Prepare.instance.phaseList);
        Assert.Equal(new[] { IngredientType.Egg, IngredientType.Sugar, IngredientType.WheatFlour, IngredientType.BovineMilkAndButter },
            Prepare.ingredientListMap[Cake.instance.cakeType]);
    }

    [Fact]
    public void The_special_cake_has_its_script_and_the_apple_pie_its_own_flow()
    {
        Cake.instance.DeterminateCakeType(CakeType.Special);
        Assert.Same(Prepare.phaseListMap[CakeType.Cake07], Prepare.instance.phaseList);
        Assert.Equal("Special", Cake.instance.cakeType.ToString());
        Cake.instance.DeterminateCakeType(CakeType.Cake15);
        Assert.Equal(ContainerPreparePhase.ApplePie_01, Prepare.instance.phaseList[0]);
        Assert.Empty(Prepare.ingredientListMap[CakeType.Cake15]);
    }
}
