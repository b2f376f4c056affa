using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Dialog;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using StandIn;
using UnityEngine;
using UnityModule.AnimationEventDispatcher;
using Xunit;
using Controller = JalsaTia.Common.Dialog.Presentation.View.Dialog.Controller;
using Window = JalsaTia.Common.Dialog.Presentation.View.Dialog.Window;

[Collection("Engine")]
public class DialogTests
{
    class Caller : IDialogControllablePresenter
    {
        public IRoutingUseCase RoutingUseCase { get; } = new RoutingUseCase.Factory().Create();
    }

    [Fact]
    public void The_positive_button_runs_its_callback_and_closes_only_when_it_returns_true()
    {
        Engine.Reset("Top_Main");
        World.Hold("Common_Dialog", typeof(Animator), typeof(GeneralDispatcher), typeof(Window), typeof(Controller));
        var caller = new Caller();
        var taps = 0;
        var closed = false;
        caller.OpenDialog("title", "body", () => ++taps == 2, () => { closed = true; });
        Assert.True(World.Until(() => Controller.Instance?.Presenter.GetDialogModel() != null));
        var window = Object.FindObjectOfType<Window>();
        World.EndClip(window, "Show");

        Controller.Instance.Presenter.OnTapButtonPositive();
        Engine.Run(0.2f);
        Assert.Equal(1, taps);
        Assert.False(window.GetComponent<Animator>().IsTriggerSet("Hide"));

        Controller.Instance.Presenter.OnTapButtonPositive();
        Assert.True(window.GetComponent<Animator>().IsTriggerSet("Hide"));
        World.EndClip(window, "Hide");
        Assert.True(World.Until(() => !caller.HasDialogShown()));
        Assert.Equal(2, taps);
        Assert.True(closed);
    }

    [Fact]
    public void The_legacy_manager_shows_the_dialog_scene_and_its_dialog_hides_it()
    {
        Engine.Reset("Top_Main");
        World.Hold(Manager.SCENE_NAME, typeof(Animator), typeof(JalsaTia.Common.Dialog.Assembly.Dialog));
        var shown = false;
        var hidden = false;
        new Manager { OnBeforeShow = () => shown = true, OnAfterHide = () => hidden = true }.Show();
        Assert.True(World.Until(() => shown));

        Object.FindObjectOfType<JalsaTia.Common.Dialog.Assembly.Dialog>().OnEndHide();
        Assert.True(World.Until(() => UnityEngine.SceneManagement.SceneManager.History.Contains("-" + Manager.SCENE_NAME)));
        Assert.True(hidden);
    }
}
