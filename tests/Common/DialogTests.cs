/*
 * Drives the dialog through its presenter and checks what its views show and when it closes.
 * HoldViews builds the Common_Dialog scene's view tree when that scene loads and sets the text
 * fields by reflection. Caller supplies the routing use case the dialog calls need. Each test
 * resets to Top_Main, then sets up the scene hold, then opens the dialog, because a hold acts only
 * on the next load of its scene. The legacy Manager path is checked the same way.
 */
using System.Linq;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Dialog;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.View.Dialog;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using UnityModule.AnimationEventDispatcher;
using Xunit;

[Collection("Engine")]
public class DialogTests
{
    class Caller : IDialogControllablePresenter
    {
        public IRoutingUseCase RoutingUseCase { get; } = new RoutingUseCase.Factory().Create();
    }

    /// <summary>Holds the dialog's views as the Common_Dialog scene does; gives its title, body and button label texts.</summary>
    static Text[] HoldViews()
    {
        // Slots 0 to 3 hold the title, body, positive label and negative label. They are filled
        // only when the scene loads, so the array holds nulls until then.
        var texts = new Text[4];
        World.Hold("Common_Dialog", root =>
        {
            T Child<T>(Component parent) where T : Component
            {
                var go = new GameObject(typeof(T).Name);
                go.transform.SetParent(parent.transform);
                return go.AddComponent<T>();
            }
            root.AddComponent<Controller>();
            var dialog = Child<Dialog>(root.transform);
            World.Set(dialog, "titleText", texts[0] = Child<Text>(dialog));
            World.Set(dialog, "bodyText", texts[1] = Child<Text>(dialog));
            var positive = Child<ButtonPositive>(dialog);
            World.Set(positive, "labelText", texts[2] = Child<Text>(positive));
            var negative = Child<ButtonNegative>(dialog);
            World.Set(negative, "labelText", texts[3] = Child<Text>(negative));
            Child<ButtonClose>(dialog);
        });
        return texts;
    }

    [Fact]
    public void An_opened_dialog_shows_its_title_body_and_labels_and_a_single_button_one_no_negative_button()
    {
        Engine.Reset("Top_Main");
        var texts = HoldViews();
        // With no labels given, the positive and negative buttons show the dialog's default
        // labels, and the close button stays.
        new Caller().OpenDialog("title", "body", () => true, () => true);
        Engine.Run(0.2f);
        Assert.Equal(new[] { "title", "body", "はい", "いいえ" }, texts.Select(x => x.text));
        Assert.NotNull(Object.FindObjectOfType<ButtonClose>());

        Engine.Reset("Top_Main");
        texts = HoldViews();
        // With one label and shouldRemoveButtonClose, both the negative and close buttons are
        // gone, so only the first three texts are checked.
        new Caller().OpenDialog("title", "body", "OK", () => true, shouldRemoveButtonClose: true);
        Engine.Run(0.2f);
        Assert.Equal(new[] { "title", "body", "OK" }, texts.Take(3).Select(x => x.text));
        Assert.Null(Object.FindObjectOfType<ButtonNegative>());
        Assert.Null(Object.FindObjectOfType<ButtonClose>());
    }

    [Fact]
    public void The_positive_button_runs_its_callback_and_closes_only_when_it_returns_true()
    {
        Engine.Reset("Top_Main");
        World.Hold("Common_Dialog", typeof(Animator), typeof(GeneralDispatcher), typeof(Window), typeof(Controller));
        var caller = new Caller();
        var taps = 0;
        var closed = false;
        // The positive callback returns true only on its second call (++taps == 2). The first tap
        // therefore keeps the dialog open, and the second sets the Hide trigger. The second
        // callback runs once the dialog has closed.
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
        // Closing waits for the Hide clip's end event; HasDialogShown turns false only after it.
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
        // History records an unload with a leading "-", so this waits until the Manager's scene is
        // unloaded after OnEndHide.
        Assert.True(World.Until(() => UnityEngine.SceneManagement.SceneManager.History.Contains("-" + Manager.SCENE_NAME)));
        Assert.True(hidden);
    }
}
