/*
 * Checks loading a pavilion from a URI. A custom-scheme link sets the current project and loads
 * the download scene. Any other scheme throws ArgumentException, and an unknown project name
 * throws KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using StandIn;
using UnityModule.ContextManagement;
using Xunit;

[Collection("Engine")]
public class PavilionLoaderTests
{
    [Fact]
    public void A_custom_scheme_link_goes_to_its_pavilion()
    {
        Engine.Reset("Top_Main");
        // The project is cleared first, so the assertion below shows that LoadWithURI set it.
        ContextManager.CurrentProject = null;
        new PavilionLoaderUseCase.Factory().Create().LoadWithURI(new Uri("jalsatia://open/zennoviklauncherservice"));
        Assert.Equal("zennoviklauncherservice", ContextManager.CurrentProject.Name);
        Assert.True(World.Until(() => World.Loaded("Common_Download")));
    }

    [Fact]
    public void Another_scheme_or_an_unknown_name_throws()
    {
        var loader = new PavilionLoaderUseCase.Factory().Create();
        Assert.Throws<ArgumentException>(() => loader.LoadWithURI(new Uri("https://open/top")));
        Assert.Throws<KeyNotFoundException>(() => loader.LoadWithURI(new Uri("jalsatia://open/nowhere")));
    }
}
