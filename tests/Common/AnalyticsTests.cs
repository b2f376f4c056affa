/*
 * Checks the parameters recorded for two analytics events: a banner tap that goes through the
 * advertise use case and presenter, and an application pause sent to the lifecycle handler. Both
 * tests read the newest logged event with a given name, so earlier events in the shared log do not
 * affect them.
 */
using System;
using System.Linq;
using CAFU.Core.Utility;
using Firebase.Utility;
using JalsaTia.Common.Advertise.Domain.Model;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using StandIn;
using UnityEngine;
using Xunit;
using LoggedEvents = Firebase.Analytics.FirebaseAnalytics;

[Collection("Engine")]
public class AnalyticsTests
{
    /// <summary>
    /// Returns the most recent logged event with this name, with each parameter rendered as a
    /// string such as "pavilion=academy". Enumerable.Last throws if no event of that name was
    /// logged.
    /// </summary>
    static string[] Last(string name) =>
        LoggedEvents.LoggedEvents.Last(x => x.Name == name).Parameters.Select(x => x.ToString()).ToArray();

    [Fact]
    public void A_banner_tap_logs_pavilion_screen_item_trigger_and_extras_in_that_order()
    {
        Factory<FinishAdvertiseUseCase>.Destroy();
        var useCase = new FinishAdvertiseUseCase.Factory().Create();
        var presenter = new FinishAdvertisePresenter.Factory().Create();
        var tapped = false;
        useCase.RegisterAdvertiseAction("finish", () => tapped = true, null, null, "academy", "finish");
        // The banner's id 7 and its trigger "finish" show up in the log as advertise_id=7 and
        // trigger=finish. The click runs the action registered under "finish", which sets tapped.
        useCase.RegisterBannerModel(new BannerModel(7, "banner", null, null, null, null, default, default, "finish", 0));
        presenter.OnBannerClick();
        Assert.True(tapped);
        Assert.Equal(new[] { "pavilion=academy", "screen=advertise", "item=banner", "trigger=finish", "advertise_id=7" }, Last("tap"));
    }

    [Fact]
    public void Pausing_logs_the_current_pavilion_and_screen()
    {
        Engine.Reset();
        LifecycleHandler.Instance.SetCurrentPavilionAndScreen("academy", "title");
        LifecycleHandler.Instance.SendMessage("OnApplicationPause", true);
        Assert.Equal(new[] { "pavilion=academy", "screen=title" }, Last("pause"));
    }
}
