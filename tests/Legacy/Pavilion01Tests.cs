using Models.Pavilion01;
using Models.Pavilion01.Enumerates;
using Xunit;

[Collection("Engine")]
public class Pavilion01Tests
{
    [Fact]
    public void Leaving_a_cake_whose_topping_steps_say_nothing_for_the_title_the_cream_screen_opens_again()
    {
        StandIn.Engine.Reset();
        var root = LegacyScene.Start<Assemblies.Pavilion01.Root>();
        Cake.instance.DeterminateCakeType(CakeType.Cake11);
        for (var round = 0; round < 2; round++)
        {
            Assert.True(LegacyScene.Until(() => root.GetContainer<Assemblies.Pavilion01.Processing.Container>() == null
                && root.GetContainer<Assemblies.Pavilion01.Title.Container>()?.performed == true, 10f));
            StandIn.Engine.Run(1f);
            root.ToggleContainer<Assemblies.Pavilion01.Processing.Container, Assemblies.Pavilion01.Title.Container>();
            Assert.True(LegacyScene.Until(() => root.GetContainer<Assemblies.Pavilion01.Processing.Container>()?.performed == true, 10f));
            // A second later, the pause dialog's "back to the title".
            StandIn.Engine.Run(1f);
            root.ToggleContainer<Assemblies.Pavilion01.Title.Container, Assemblies.Pavilion01.Processing.Container>();
        }
    }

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
