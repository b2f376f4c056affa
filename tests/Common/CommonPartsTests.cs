/*
 * Checks small pieces that the loader and the menu read. These are turning a custom-scheme URI
 * into a project name, the downloadable project contexts and their URL resolver, and the analytics
 * event that a dialog tap logs.
 */
using System;
using System.Linq;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Common.Projects.Data.Entity;
using UnityModule.AssetBundleManagement;
using Xunit;

[Collection("Engine")]
public class CommonPartsTests
{
    [Fact]
    public void A_custom_scheme_link_names_its_project_ignoring_case()
    {
        var useCase = new PavilionLoaderUseCase.Factory().Create();
        // The path segment is matched to the enum name ignoring case, so zennoviklauncherservice
        // gives ZennovikLauncherService. A URI with the https scheme is not counted as the custom
        // scheme.
        Assert.Equal(ProjectName.ZennovikLauncherService, useCase.GetProjectNameByURI(new Uri("jalsatia://open/zennoviklauncherservice")));
        Assert.False(useCase.IsIncludedCustomSchema(new Uri("https://open/top")));
    }

    [Fact]
    public void The_contexts_the_loader_and_the_menu_read_are_downloadable()
    {
        foreach (var name in new[] { ProjectName.Top, ProjectName.ZennovikLauncherService })
        {
            var context = (IDownloadableProjectContext)ProjectContextEntityList.Instance.GetProjectContext(name);
            Assert.Equal("Top_Main", context.InitialSceneName);
        }
        // Title has no project context, so GetProjectContext returns null for it instead of
        // throwing.
        Assert.Null(ProjectContextEntityList.Instance.GetProjectContext(ProjectName.Title));
        // The resolver puts a base ending in AssetBundles/Android in front of the relative path,
        // so "projects/top/main" becomes ".../AssetBundles/Android/projects/top/main".
        Assert.EndsWith("/AssetBundles/Android/projects/top/main", ApplicationContextEntity.Instance.GetURLResolver().Resolve("projects/top/main"));
    }

    [Fact]
    public void Taps_reach_the_analytics_stand_in_with_pavilion_and_screen()
    {
        JalsaTia.Common.Dialog.Utility.FirebaseAnalytics.GetInstance("academy").LogEventTap(JalsaTia.Common.Dialog.Domain.Enumerates.SceneName.Dialog, "button_close");
        var (name, parameters) = Firebase.Analytics.FirebaseAnalytics.LoggedEvents.Last();
        Assert.Equal("tap", name);
        Assert.Equal(new[] { "pavilion=academy", "screen=dialog", "item=button_close" }, parameters.Select(x => x.ToString()));
    }
}
