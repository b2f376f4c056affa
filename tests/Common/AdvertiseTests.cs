/*
 * Tests banner ads served by a World.Server: destroying the factory singletons first makes the
 * banner store and use case fetch again, then the tests check filtering by place code and what
 * tapping a finish or title banner does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Utility;
using CAFU.Music.Domain.Component;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Advertise.Data.DataStore;
using JalsaTia.Common.Advertise.Data.Entity;
using JalsaTia.Common.Advertise.Domain.Repository;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using StandIn;
using UniRx;
using UnityEngine;
using UnityModule.ContextManagement;
using Xunit;

[Collection("Engine")]
public class AdvertiseTests
{
    /// <summary>
    /// Banner 1 is the only finish one and uses the jalsatia scheme; banners 2 and 3 are title ones
    /// with an https URL.
    /// </summary>
    const string Banners = "{\"banners\":[" +
        "{\"id\":1,\"place_code\":\"finish\",\"redirect_url\":\"jalsatia://open/zennoviklauncherservice\"}," +
        "{\"id\":2,\"place_code\":\"title\",\"redirect_url\":\"https://example.com/app\"}," +
        "{\"id\":3,\"place_code\":\"title\",\"redirect_url\":\"https://example.com/app\"}]}";

    /// <summary>
    /// A bare presenter with its own routing and finish advertise use cases;
    /// RegisterAdvertiseAction and OnClickBanner are called on it though it declares only these two
    /// properties.
    /// </summary>
    class Finish : IFinishAdvertiseLoadablePresenter
    {
        public IRoutingUseCase RoutingUseCase { get; } = new RoutingUseCase.Factory().Create();
        public IFinishAdvertiseUseCase AdvertiseUseCase { get; } = new FinishAdvertiseUseCase.Factory().Create();
    }

    [Fact]
    public void Banners_are_filtered_by_place_code()
    {
        Engine.Reset();
        Factory<BannerDataStore>.Destroy();
        List<IBannerEntity> found = null;
        using (new World.Server(Banners))
        {
            new BannerRepository.Factory().Create().FindAllByPlaceCodeAsObservable("title").Subscribe(x => found = x);
            Assert.True(World.Until(() => found != null));
        }
        Assert.Equal(new[] { 2, 3 }, found.Select(x => x.Id));
    }

    [Fact]
    public void A_tap_on_a_custom_scheme_banner_switches_pavilion_and_another_opens_the_browser()
    {
        Engine.Reset("Top_Main");
        Factory<BannerDataStore>.Destroy();
        Factory<FinishAdvertiseUseCase>.Destroy();
        var music = MusicPlayer.GetOrCreate().AudioSource;
        // Started so the test can see the tap stop it.
        music.Play();
        var finish = new Finish();
        var presenter = new FinishAdvertisePresenter.Factory().Create();
        using (new World.Server(Banners))
        {
            finish.RegisterAdvertiseAction("finish", null, null, null);
            presenter.LoadOrderModel();
            Assert.True(World.Until(() => finish.AdvertiseUseCase.GetBannerModel() != null));
        }
        finish.OnClickBanner();
        Assert.False(music.isPlaying);
        // The custom scheme tap is expected to stop the music and switch the current project to
        // the URL's last segment.
        Assert.Equal("zennoviklauncherservice", ContextManager.CurrentProject.Name);

        finish.RegisterAdvertiseAction("title", null, null, null);
        presenter.LoadOrderModel();
        finish.OnClickBanner();
        // Registered again for title, a tap opens the https URL of banner 2 or 3, seen as the last
        // opened URL.
        Assert.Equal("https://example.com/app", Application.OpenedURLs.Last());
    }
}
