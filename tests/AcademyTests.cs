/*
 * Builds Academy scene pieces as plain GameObjects, steps the engine and checks which pieces got
 * the Show trigger, whether the title source key was emptied, and which dialog buttons end up
 * active. Nested Piece calls run first, so each child is a finished GameObject by the time it
 * becomes a field of the piece around it.
 */
using System.Linq;
using JalsaTia.Common.Dialog;
using JalsaTia.Common.Dialog.Assembly;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Engine = StandIn.Engine;

[Collection("Engine")]
public class AcademyTests
{
    // A scene object as the Academy scene holds it: an Animator and the given piece; fields are set by name.
    internal static GameObject Piece<T>(params (string Field, object Value)[] fields) where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.AddComponent<Animator>();
        var piece = go.AddComponent<T>();
        foreach (var (field, value) in fields) World.Set(piece, field, value);
        return go;
    }

    /// <summary>
    /// Looks up the first object of the piece type and asks its Animator, which Piece added,
    /// whether the Show trigger is set.
    /// </summary>
    static bool Shown<T>() where T : Component => Object.FindObjectOfType<T>().GetComponent<Animator>().IsTriggerSet("Show");

    [Theory]
    [InlineData("Gummi", true)]
    [InlineData("", false)]
    public void The_hub_opens_on_the_choice_screen_only_when_back_from_Gummi(string source, bool choice)
    {
        Engine.Reset();
        // Set before the pieces exist and before the step, so the hub can read it; the last
        // assertion expects the key emptied afterwards.
        PlayerPrefs.SetString("AcademyTitleSource", source);
        Piece<JalsaTia.Academy.Root>(
            ("goTitleContainer", Piece<JalsaTia.Academy.Title.Container>(("goLogo", Piece<JalsaTia.Academy.Title.Logo>()),
                ("goButtonStart", Piece<JalsaTia.Academy.Title.ButtonStart>()), ("goGokkosan", Piece<JalsaTia.Academy.Title.Gokkosan>()))),
            ("goChoiceContainer", Piece<JalsaTia.Academy.Choice.Container>(("goDescription", Piece<JalsaTia.Academy.Choice.Description>()),
                ("goButtonGummi", Piece<JalsaTia.Academy.Choice.ButtonGummi>()), ("goButtonGear", Piece<JalsaTia.Academy.Choice.ButtonGear>()))));
        Engine.Step();

        Assert.Equal(choice, Shown<JalsaTia.Academy.Choice.ButtonGummi>());
        Assert.Equal(!choice, Shown<JalsaTia.Academy.Title.ButtonStart>());
        Assert.Equal("", PlayerPrefs.GetString("AcademyTitleSource"));
    }

    [Fact]
    public void Gummi_picked_offline_before_its_download_shows_an_error_with_one_button()
    {
        Engine.Reset();
        PlayerPrefs.DeleteKey("DownloadedAssetBundleVersions");
        World.Hold(Manager.SCENE_NAME, typeof(Animator), typeof(Dialog));
        Piece<JalsaTia.Academy.Choice.Container>();
        Piece<JalsaTia.Academy.Choice.ButtonGummi>().GetComponent<JalsaTia.Academy.Choice.ButtonGummi>().OnEndPump();
        Dialog dialog = null;
        // Until polls the condition, and the assignment inside it keeps the Dialog once one
        // exists.
        Assert.True(World.Until(() => (dialog = Object.FindObjectOfType<Dialog>()) != null));
        // What the dialog scene holds, set before the dialog's Start; the one-button layout starts hidden.
        var parts = new[] { "goButtonYes", "goButtonNo", "goButtonYesOnly", "goTitle", "goMessage" }.Select(x => new GameObject(x, typeof(Text))).ToArray();
        foreach (var part in parts) World.Set(dialog, part.name, part);
        World.Set(dialog, "buttonClose", new GameObject().AddComponent<ButtonClose>());
        // Index 2 is goButtonYesOnly; hiding it first means the final assertion can only pass if
        // the dialog turns it on.
        parts[2].SetActive(false);
        Engine.Step();

        // Expected for Yes, No and YesOnly in that order: only the one-button layout stays shown.
        Assert.Equal(new[] { false, false, true }, parts.Take(3).Select(x => x.activeSelf));
    }
}
