/*
 * Tests start-up routing from the splash scene, pavilion lists loaded from the bundle or from a
 * local cache, the menu that makes and opens banners, and later offline starts that read what an
 * earlier start cached. It also covers the wrapping banner window, URL query parsing, the cloud
 * pool and the release of banner sprites. Each pavilion test gets a fresh persistent data path,
 * and World helpers stand in a server, wait on conditions and set private fields.
 */
using System;
using System.IO;
using System.Linq;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using ExtraUniRx;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Top.Application.Enumerate;
using JalsaTia.Top.Data.DataStore;
using JalsaTia.Top.Domain.Model;
using JalsaTia.Top.Domain.Repository;
using JalsaTia.Top.Domain.UseCase;
using JalsaTia.Top.Presentation.Presenter;
using JalsaTia.Top.Presentation.View.Main;
using JalsaTia.Top.Utility;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Cache = JalsaTia.Top.Data.Entity.LocalCache;
using Bundled = JalsaTia.Top.Data.Entity.ScriptableObject;

[Collection("Engine")]
public class TopTests
{
    /// <summary>
    /// Starts the engine in the splash scene, optionally delivers a launch link before the first
    /// scene loads, and returns every scene load and unload recorded in the next 0.5 s.
    /// </summary>
    static string[] RouteFromSplashRouter(Uri launchLink)
    {
        StandIn.Engine.Reset("Splash_Router");
        Factory<DynamicLinkUseCase>.Destroy();
        var presenter = new SplashRouterPresenter.Factory().Create();
        if (launchLink != null) Firebase.DynamicLinks.DynamicLinks.Receive(launchLink);
        presenter.LoadFirstScene();
        StandIn.Engine.Run(0.5f);
        return SceneManager.History.ToArray();
    }

    [Fact]
    public void Without_a_launch_link_the_router_opens_Top_Main_then_unloads_itself()
    {
        // With no link the router loads Top_Main and then unloads itself.
        Assert.Equal(new[] { "+Top_Main", "-Splash_Router" }, RouteFromSplashRouter(null));
    }

    [Fact]
    public void A_launch_link_whose_scheme_is_refused_falls_back_to_Top_Main()
    {
        // The link carries a pavilion URL whose scheme the router refuses, so it routes exactly as
        // if there were no link.
        Assert.Equal(new[] { "+Top_Main", "-Splash_Router" }, RouteFromSplashRouter(new Uri("https://link.example/?launch_pavilion_url=https://example/top")));
    }

    static IPavilionRepository OfflineRepository()
    {
        // A new GUID directory per call means no cache from another test exists; it is set before
        // Reset so the engine uses it.
        Environment.SetEnvironmentVariable("STANDIN_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "jalsatia-tests", Guid.NewGuid().ToString()));
        StandIn.Engine.Reset();
        return new PavilionRepository<PavilionDataStore.DefaultResolverToLoad, PavilionDataStore.DefaultResolverToSave>.Factory().Create();
    }

    [Fact]
    public void Offline_with_no_cache_the_pavilion_list_is_the_bundled_one()
    {
        var repository = OfflineRepository();
        var bundled = ScriptableObject.CreateInstance<Bundled.PavilionsEntity>();
        GenericEntityContainerDataStore.CreateDefaultInstance().EntityList.Insert(0, bundled);
        // With nothing cached, loading hands back the very bundled instance rather than a copy.
        Assert.Same(bundled, repository.LoadPavilionListAsObservable(PavilionListType.Normal).Wait());
    }

    [Fact]
    public void The_local_cache_saves_then_loads_the_same_list()
    {
        var repository = OfflineRepository();
        var saved = new Cache.PavilionsEntity { List = new[] { ProjectName.Top, ProjectName.Brinenex }.Select(x => (JalsaTia.Top.Data.Entity.IPavilionEntity)new Cache.PavilionEntity { ProjectName = x }).ToList() };
        var done = false;
        repository.SavePavilionListAsObservable(PavilionListType.Pickup, saved).Subscribe(_ => done = true);
        // Saving completes asynchronously, so the engine runs for up to 5 s until it reports done.
        Assert.True(StandIn.Engine.RunUntil(() => done, 5f));
        var loaded = repository.LoadPavilionListAsObservable(PavilionListType.Pickup).Wait();
        // The list loaded back keeps the saved projects in their saved order.
        Assert.Equal(new[] { ProjectName.Top, ProjectName.Brinenex }, loaded.List.Select(x => x.ProjectName));
    }

    [Fact]
    public void The_menu_makes_a_banner_of_each_listed_pavilion_older_kinds_too_and_opens_it()
    {
        var image = new Cache.PavilionEntity.ImageEntity { ImageURI = new Uri("http://127.0.0.1:9/banner.png") };
        // The cached list names two projects, and each banner code is its project name in lower
        // case.
        var saved = new Cache.PavilionsEntity { List = new[] { ProjectName.Academy, ProjectName.Obdara }.Select(x => (JalsaTia.Top.Data.Entity.IPavilionEntity)new Cache.PavilionEntity { ProjectName = x, SmallImageEntity = image, LargeImageEntity = image }).ToList() };
        var done = false;
        OfflineRepository().SavePavilionListAsObservable(PavilionListType.Normal, saved).Subscribe(_ => done = true);
        Assert.True(StandIn.Engine.RunUntil(() => done, 5f));
        var menu = new MainPresenter.Factory().Create();
        IPavilionBannerModel[] banners = null;
        menu.OnLoadPavilionListAsObservable.Subscribe(x => banners = x.ToArray());
        menu.OnStartPavilions();
        Assert.True(StandIn.Engine.RunUntil(() => banners != null, 5f));
        Assert.Equal(new[] { "academy", "obdara" }, banners.Select(x => x.Code));

        // Tapping the first banner loads the Main scene.
        menu.OnTapPavilionBanner(banners[0].ProjectName);
        Assert.True(World.Until(() => World.Loaded("Main")));
        using (new World.Server("bundle"))
        {
            DownloadTests.Download("Top_Main", () => menu.OnTapPavilionBanner(banners[1].ProjectName));
            Assert.True(World.Until(() => World.Loaded("Obdara_Title")));
        }
    }

    [Fact]
    public void A_later_start_offline_reads_the_banners_the_first_start_cached_and_signals_ready()
    {
        // Only the fresh data path is needed; the repository itself is dropped.
        OfflineRepository();
        var ready = 0;
        new InitializeUseCase.Factory().Create().OnFinishInitializeAsObservable.Subscribe(_ => ready++);
        // Each start builds a new pavilion use case, waits for one more initialize-finished signal
        // and returns its single banner.
        IPavilionBannerModel Start()
        {
            var expected = ready + 1;
            var pavilions = new PavilionUseCase.Factory().Create();
            pavilions.LoadPavilionList();
            Assert.True(World.Until(() => ready == expected));
            return pavilions.OnLoadPavilionListAsObservable.Value.Single();
        }
        Environment.SetEnvironmentVariable("STANDIN_REACHABILITY", "ReachableViaLocalAreaNetwork");
        using (new World.Server($"{{\"pavilion_menu_groups\":[{{\"enabled_at\":\"2020-01-01\",\"pavilion_menus\":[{{\"code\":{(int)ProjectName.Galrodex},\"small_image_url\":\"https://cdn.example/galrodex_s.png\",\"large_image_url\":\"https://cdn.example/galrodex_l.png\"}}]}}]}}"))
        {
            try
            {
                Start();
                // Waits until the list is cached and the large image file has been written.
                Assert.True(World.Until(() => PavilionDataStore.HasCache(PavilionListType.Normal) && File.Exists(ImageDataStore.GenerateCachePath("galrodex_l"))));
            }
            finally { Environment.SetEnvironmentVariable("STANDIN_REACHABILITY", null); }
        }
        var banner = Start();
        Assert.Equal(ProjectName.Galrodex, banner.ProjectName);
        // Offline, the small sprite is loaded from its cache file, whose path becomes the texture
        // name; both sides are compared as Uris.
        Assert.Equal(new Uri(ImageDataStore.GenerateCachePath("galrodex_s")), new Uri(banner.SmallSpriteModel.SpriteObservable.Value.texture.name));
    }

    [Fact]
    public void The_banner_window_wraps_round_the_list_both_ways()
    {
        var list = new PavilionBannerModelListModel(Enumerable.Range(0, 5).Select(i => (IPavilionBannerModel)new PavilionBannerModel { Index = i }));
        list.InitializeMovementInformationList();
        // Five banners give a nine-entry window starting at index 1 that wraps round through 0.
        Assert.Equal(new[] { 1, 2, 3, 4, 0, 1, 2, 3, 4 }, list.PavilionBannerInformationList.Select(x => x.PavilionBannerModel.Index));
        Assert.Equal(0, list.Previous().PavilionBannerModel.Index);
        // After Previous gives 0, three Next calls give 1, 0 and then 4, wrapping from 0 round to
        // the end.
        Assert.Equal(new[] { 1, 0, 4 }, new[] { list.Next(), list.Next(), list.Next() }.Select(x => x.PavilionBannerModel.Index));
    }

    [Fact]
    public void The_query_map_keeps_values_escaped_skips_bare_names_and_keeps_the_last_of_repeats()
    {
        // The bare name flag is skipped, and b keeps its escape unchanged.
        var map = new Uri("https://example/path?a=1&flag&b=x%20y").GetQueryMap();
        Assert.Equal("1", map["a"]);
        Assert.Equal("x%20y", map["b"]);
        Assert.Equal(2, map.Count);
        // With a repeated name the last value wins.
        Assert.Equal("2", new Uri("https://example/?a=1&a=2").GetQueryMap()["a"]);
    }

    [Fact]
    public void A_cloud_tapped_away_then_rented_again_goes_back_to_the_pool_once_when_it_drifts_off()
    {
        StandIn.Engine.Reset();
        var prefab = new GameObject("cloud", typeof(RectTransform), typeof(SimpleAnimation));
        prefab.SetActive(false);
        var clouds = new GameObject("clouds", typeof(RectTransform)).AddComponent<Clouds>();
        // The pool is set straight onto the disabled component's auto-property backing field.
        clouds.enabled = false;
        var pool = new CloudPool { Prefab = prefab.AddComponent<Cloud>(), Parent = clouds.transform, ParentSize = new Vector2(1000, 500) };
        World.Set(clouds, "<CloudPool>k__BackingField", pool);
        var cloud = pool.Rent();
        // Three taps in a row must still return the cloud to the pool just once, so the pool ends
        // with 1.
        for (var i = 0; i < 3; i++) ExecuteEvents.Execute(cloud.gameObject, new PointerEventData(null), ExecuteEvents.pointerDownHandler);
        Assert.True(World.Until(() => pool.Count == 1));
        // Renting again hands out the same instance.
        Assert.Same(cloud, pool.Rent());
        // After 31 s of drifting off, the cloud goes back once, and the pool holds 1 rather than
        // 2.
        StandIn.Engine.Run(31f);
        Assert.Equal(1, pool.Count);
    }

    [Fact]
    public void A_banner_left_before_its_large_image_arrives_still_destroys_its_sprite()
    {
        StandIn.Engine.Reset();
        // The large sprite's subject never emits, so the banner is destroyed while its large image
        // is still pending.
        var small = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
        var banner = new GameObject("banner", typeof(RectTransform), typeof(CanvasGroup), typeof(Image)).AddComponent<PavilionBanner>();
        World.Set(banner, "image", banner.GetComponent<Image>());
        banner.Inject(new PavilionBannerModel { Code = "obdara", SmallSpriteModel = new Domain.Model.ImageModel { SpriteObservable = Observable.Return(small).Cache() }, LargeSpriteModel = new Domain.Model.ImageModel { SpriteObservable = new Subject<Sprite>().Cache() } });
        UnityEngine.Object.Destroy(banner.gameObject);
        StandIn.Engine.Run(0.1f);
        // Unity's == reports a destroyed object as null, so this shows the banner destroyed its
        // small sprite.
        Assert.True(small == null);
    }
}
