/*
 * Checks the download screen that sits between opening a project and loading its downloaded
 * scenes. Open sets up holds for the Common_Download and Common_Dialog scenes, runs the opening
 * action, waits for the download Content, and ends its Show clip. A World.Server answers every web
 * request with a fixed body; without one, the download fails and raises the error dialog. The last
 * test checks the progress share the project loader reports.
 */
using System.Collections.Generic;
using CAFU.Core.Utility;
using JalsaTia.Common.Download.Domain.UseCase;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.Projects.Application.Enumerates;
using StandIn;
using UniRx;
using UnityEngine;
using UnityModule.AnimationEventDispatcher;
using Xunit;
using Content = JalsaTia.Common.Download.Presentation.View.Download.Content;
using DialogController = JalsaTia.Common.Dialog.Presentation.View.Dialog.Controller;

[Collection("Engine")]
public class DownloadTests
{
    /// <summary>Goes back to the menu as a pavilion does (its scenes are downloaded).</summary>
    static void Download() => Download("Top_Main", () => new PavilionLoaderUseCase.Factory().Create().Load(ProjectName.JalsaTia));

    /// <summary>From the scene, opens a project whose scenes are downloaded, and lets the download screen's show animation end.</summary>
    internal static void Download(string from, System.Action open)
    {
        Engine.Reset(from);
        Factory<DownloadEventUseCase>.Destroy();
        Open(open);
    }

    /// <summary>Opens the project from the scene as it stands, and lets the download screen's show animation end.</summary>
    static void Open(System.Action open)
    {
        World.Hold("Common_Download", typeof(Animator), typeof(GeneralDispatcher), typeof(JalsaTia.Common.Download.Presentation.View.Download.Controller), typeof(Content));
        World.Hold("Common_Dialog", typeof(DialogController));
        open();
        Assert.True(World.Until(() => Object.FindObjectOfType<Content>() != null));
        Engine.Step();
        World.EndClip(Object.FindObjectOfType<Content>(), "Show");
    }

    [Fact]
    public void A_failed_download_raises_the_error_dialog()
    {
        Download();
        // No server is running here, so the download fails and the dialog model carries the
        // download error title.
        Assert.True(World.Until(() => DialogController.Instance?.Presenter.GetDialogModel() != null));
        Assert.Equal("ダウンロードエラー", DialogController.Instance.Presenter.GetDialogModel().Title);
    }

    [Fact]
    public void After_a_failed_download_and_its_dialog_closed_a_second_try_loads_the_projects_initial_scene()
    {
        Download();
        Assert.True(World.Until(() => DialogController.Instance?.Presenter.GetDialogModel() != null));
        // A positive tap followed by Hidden closes the error dialog, and the download Content goes
        // away. The retry then runs with the server up, on the scene as it stands, with no reset.
        DialogController.Instance.Presenter.OnTapButtonPositive();
        DialogController.Instance.Presenter.Hidden();
        Assert.True(World.Until(() => Object.FindObjectOfType<Content>() == null));
        using (new World.Server("bundle"))
        {
            Open(() => new PavilionLoaderUseCase.Factory().Create().Load(ProjectName.JalsaTia));
            Assert.True(World.Until(() => World.Loaded("Top_Main")));
        }
    }

    [Fact]
    public void A_finished_download_loads_the_projects_initial_scene()
    {
        using (new World.Server("bundle"))
        {
            Download();
            Assert.True(World.Until(() => World.Loaded("Top_Main")));
        }
        // After a finished download, the error dialog's scene was never loaded.
        Assert.False(World.Loaded("Common_Dialog"));
    }

    [Fact]
    public void Each_pavilion_titles_back_button_reaches_the_menu()
    {
        var titles = new (string, System.Action)[]
        {
            ("Obdara_Title", () => new JalsaTia.Obdara.Presentation.Presenter.TitlePresenter.Factory().Create().OnClickButtonPavilion()),
            ("Torvivan_Title", () => new JalsaTia.Torvivan.Presentation.Presenter.TitlePresenter.Factory().Create().OnClickButtonPavilion()),
            ("PribeTia_Title", () => new JalsaTia.PribeTia.Presentation.Presenter.TitlePresenter.Factory().Create().OnClickButtonPavilion()),
            ("Brinenex_Title", () => new JalsaTia.Brinenex.Presentation.Presenter.TitlePresenter.Factory().Create().OnClickButtonPavilion()),
            ("Belterel_Title", () => new JalsaTia.Belterel.Presentation.Presenter.TitlePresenter.Factory().Create().OnTapPavilionButton()),
            ("Solbevio_Title", () => new JalsaTia.Solbevio.Presentation.Presenter.Title.TitlePresenter.Factory().Create().OnTapButtonPavilion()),
        };
        // Belterel's title reads its shipped lists, which another test may have replaced.
        CAFU.Generics.Data.DataStore.GenericEntityContainerDataStore.CreateDefaultInstance().EntityList.Clear();
        // One server serves all six titles. Each Download call resets the engine to that title
        // before its back action runs, and every back action must end in Top_Main; the title name
        // in the assertion shows which one failed.
        using (new World.Server("bundle"))
        {
            foreach (var (title, back) in titles)
            {
                Download(title, back);
                Assert.True(World.Until(() => World.Loaded("Top_Main")), title);
            }
        }
    }

    [Fact]
    public void The_project_loader_reports_the_share_of_its_files_downloaded()
    {
        Engine.Reset();
        var project = UnityModule.ProjectManagement.Manager.Instance.GetProjectLoader("progress");
        var reported = new List<float>();
        project.TotalProgressNotifier.AsObservable().Subscribe(reported.Add);
        // With TotalCount 4 and progress values of 1 and 0.5, the last reported share is (1 + 0.5)
        // / 4 = 0.375. Files missing from the map add nothing to the sum.
        project.TotalProgressNotifier.TotalCount = 4;
        project.LoadProgressMap["a"] = 1f;
        project.LoadProgressMap["b"] = 0.5f;
        Engine.Run(0.1f);
        Assert.Equal(0.375f, reported[reported.Count - 1]);
    }
}
