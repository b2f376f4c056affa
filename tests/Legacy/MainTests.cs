using Xunit;
using Engine = StandIn.Engine;

[Collection("Engine")]
public class MainTests
{
    [Fact]
    public void Main_shows_its_title_town()
    {
        Engine.Reset();
        var root = LegacyScene.Start<Assemblies.Main.Root>();
        // The town is drawn: the container's background is up.
        Assert.True(Engine.RunUntil(() => root.GetComponentInChildren<Assemblies.Main.Top.Background>() != null, 5f));
        Assert.Same(root, Assemblies.Main.Root.instance);
    }

    [Fact]
    public void Coming_back_in_menu_mode_shows_the_menu_instead()
    {
        Engine.Reset();
        Models.Main.Top.instance.launchMode = Models.Main.Top.LaunchMode.Menu;
        var root = LegacyScene.Start<Assemblies.Main.Root>();
        Assert.True(Engine.RunUntil(() => root.GetContainer<ZennoVik.UI.Menu.Container>() != null, 5f));
        Assert.Null(root.GetContainer<Assemblies.Main.Top.Container>());
    }

    [Fact]
    public void A_pavilion_going_back_to_the_menu_reaches_the_Main_scene()
    {
        Engine.Reset("Pavilion01");
        JalsaTia.Legacy.Common.PavilionLoader.Load(JalsaTia.Common.Projects.Application.Enumerates.ProjectName.Menu);
        Assert.True(World.Until(() => World.Loaded("Main")));
        Assert.Equal("menu", UnityEngine.PlayerPrefs.GetString("DirectLaunch"));
    }
}
