/*
 * Starts the Main scene's Root through LegacyScene and checks its screens. These are the title
 * town, a launch straight into the menu, the offline start button's six-pavilion menu and its
 * launch of Pavilion01, trips between menu and title, a menu served from a remote server, and a
 * pavilion's way back to Main. Taps go straight to the components' EventTrigger handlers. Each
 * wait is a bounded run of Engine steps whose result the test asserts.
 */
using System;
using System.Linq;
using UnityEngine.EventSystems;
using Xunit;
using Engine = StandIn.Engine;
using Menu = ZennoVik.UI.Menu;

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
        // Starting also sets the static Root.instance to this root.
        Assert.Same(root, Assemblies.Main.Root.instance);
    }

    [Fact]
    public void Coming_back_in_menu_mode_shows_the_menu_instead()
    {
        Engine.Reset();
        // The launch mode is set before Start because the root reads it as it opens. In menu mode
        // it opens the menu container and leaves out the title town's Top container.
        Models.Main.Top.instance.launchMode = Models.Main.Top.LaunchMode.Menu;
        var root = LegacyScene.Start<Assemblies.Main.Root>();
        Assert.True(Engine.RunUntil(() => root.GetContainer<ZennoVik.UI.Menu.Container>() != null, 5f));
        Assert.Null(root.GetContainer<Assemblies.Main.Top.Container>());
    }

    [Fact]
    public void Offline_the_start_button_shows_the_six_pavilions_from_StreamingAssets_and_a_tap_loads_one()
    {
        Engine.Reset();
        // The menu container's static state and the shared Top model are reset first, because
        // another test may leave launchMode at Menu, which would skip the title town.
        Menu.Container.Clear();
        Models.Main.Top.instance.Initialize();
        var root = LegacyScene.Start<Assemblies.Main.Root>();
        Assemblies.Main.Top.ButtonStart start = null;
        // The test waits until the start button exists and has performed, then presses it through
        // its EventTrigger.
        Assert.True(LegacyScene.Until(() => (start = root.GetComponentInChildren<Assemblies.Main.Top.ButtonStart>())?.performed == true, 5f));
        start.GetComponent<EventTrigger>().OnPointerDown(new PointerEventData(null));

        // Seven banner frames hold six pavilions, so some item repeats. That is why the codes are
        // de-duplicated before being compared with Pavilion01 to Pavilion06.
        Assert.True(LegacyScene.Until(() => root.GetComponentsInChildren<Menu.ItemBannerFrame>().Length == 7, 10f));
        Assert.Equal(Menu.Container.LaunchType.Normal, root.GetContainer<Menu.Container>().CurrentLaunchType);
        var items = root.GetComponentsInChildren<Menu.Item>();
        Assert.Equal(Enumerable.Range(1, 6).Select(i => $"Pavilion0{i}"), items.Select(i => i.data.code).Distinct().OrderBy(c => c));
        // The centred item's banner is the one tapped. Once its image has performed, the release
        // (OnPointerUp) selects it.
        var centre = items.Single(i => i.relativePosition == Menu.Item.RelativePosition.Center).itemBannerFrame;
        Assert.True(LegacyScene.Until(() => centre.itemBannerImage?.performed == true, 10f));
        centre.itemBannerImage.GetComponent<EventTrigger>().OnPointerUp(new PointerEventData(null));
        // Main's Download screen opens it: nothing of the shipped list is to download.
        Assert.Equal("Pavilion01", Models.Main.Top.instance.selectedPavilionName);
        Assert.NotNull(root.GetContainer<Assemblies.Main.Download.Container>());
        // The Pavilion01 scene then has to load.
        Assert.True(World.Until(() => World.Loaded("Pavilion01")));
    }

    [Fact]
    public void The_menus_back_button_gives_way_to_the_title_town_whose_start_opens_the_menu_again()
    {
        Engine.Reset();
        Menu.Container.Clear();
        Models.Main.Top.instance.Initialize();
        var root = LegacyScene.Start<Assemblies.Main.Root>();
        Assemblies.Main.Top.ButtonStart start = null;
        Menu.ButtonBack back = null;
        // The test makes two full trips. Each time the start opens the menu, and back, pressed
        // once the root is not toggling, returns to the title and sets launchMode to Title.
        for (var i = 0; i < 2; i++)
        {
            Assert.True(LegacyScene.Until(() => (start = root.GetComponentInChildren<Assemblies.Main.Top.ButtonStart>())?.performed == true, 10f));
            start.GetComponent<EventTrigger>().OnPointerDown(new PointerEventData(null));
            Assert.True(LegacyScene.Until(() => (back = root.GetComponentInChildren<Menu.ButtonBack>())?.performed == true && !root.isToggling, 10f));
            back.GetComponent<EventTrigger>().OnPointerUp(new PointerEventData(null));
            Assert.Equal(Models.Main.Top.LaunchMode.Title, Models.Main.Top.instance.launchMode);
        }
        // After the second trip the title town's container is up and no menu container is left.
        Assert.True(LegacyScene.Until(() => root.GetContainer<Assemblies.Main.Top.Container>()?.performed == true, 10f));
        Assert.Null(root.GetContainer<Menu.Container>());
    }

    [Fact]
    public void Online_the_menu_comes_from_the_remote_API_and_opening_on_it_is_a_direct_launch()
    {
        Engine.Reset();
        Menu.Container.Clear();
        // The reachability variable is cleared in finally, so later tests see it unset.
        Environment.SetEnvironmentVariable("STANDIN_REACHABILITY", "ReachableViaLocalAreaNetwork");
        // The carousel takes three items at least.
        var item = "{\"id\":1,\"application_id\":0,\"type\":3,\"code\":\"Remote\",\"url_image_banner\":\"http://x.example/a\",\"url_image_building1\":\"http://x.example/b\",\"url_image_building2\":\"http://x.example/c\"}";
        // The served list has three identical items with menu id 7. The menu builds seven items
        // from them, each keeping id 7 and code Remote, and opening in menu mode gives a Direct
        // launch type.
        using (new World.Server($"{{\"is_newly\":true,\"is_updated\":true,\"application_menu_id\":7,\"application_menu_item_list\":[{item},{item},{item}]}}"))
        try
        {
            Models.Main.Top.instance.launchMode = Models.Main.Top.LaunchMode.Menu;
            var root = LegacyScene.Start<Assemblies.Main.Root>();
            Assert.True(World.Until(() => root.GetComponentsInChildren<Menu.Item>().Length == 7));
            Assert.All(root.GetComponentsInChildren<Menu.Item>(), i => Assert.Equal((7, "Remote"), (i.data.applicationMenuId, i.data.code)));
            Assert.Equal(Menu.Container.LaunchType.Direct, root.GetContainer<Menu.Container>().CurrentLaunchType);
        }
        finally { Environment.SetEnvironmentVariable("STANDIN_REACHABILITY", null); }
    }

    [Fact]
    public void A_pavilion_going_back_to_the_menu_reaches_the_Main_scene()
    {
        // The Engine is reset into Pavilion01. Loading the Menu project from there must bring back
        // the Main scene and leave DirectLaunch set to "menu" in PlayerPrefs.
        Engine.Reset("Pavilion01");
        JalsaTia.Legacy.Common.PavilionLoader.Load(JalsaTia.Common.Projects.Application.Enumerates.ProjectName.Menu);
        Assert.True(World.Until(() => World.Loaded("Main")));
        Assert.Equal("menu", UnityEngine.PlayerPrefs.GetString("DirectLaunch"));
    }
}
