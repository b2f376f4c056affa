/*
 * Drives three button-style views through animation events: a plain tap pad, a scene transition
 * button, and the punctual band's start and finish animations. Small nested types give each view
 * the presenter it resolves. Button creates a GameObject with an Animator and a GeneralDispatcher
 * before adding the view, because the tests end clips through that dispatcher. Each test resets
 * the engine first, and each expected result appears only after the matching clip's end event is
 * dispatched.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.Core.Utility;
using EnumSelectionTool;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.View;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Common.Projects.Data.Entity;
using JalsaTia.Common.PunctualBand.Data.Entity;
using JalsaTia.Common.PunctualBand.Domain.UseCase;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using StandIn;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
using UnityModule.AnimationEventDispatcher;
using UnityModule.ContextManagement;
using Xunit;

[Collection("Engine")]
public class ButtonTests
{
    /// <summary>
    /// Implements IButtonView with no members of its own; the test shows TapAsObservable works on
    /// it as it stands.
    /// </summary>
    public class Pad : MonoBehaviour, IButtonView { }

    public class Menu : IButtonTransitionPresenter
    {
        public TransitionUseCase TransitionUseCase { get; } = new TransitionUseCase.Factory().Create();
    }

    /// <summary>
    /// Gives the menu GameObject a Menu presenter. The transition test reaches that presenter's
    /// TransitionUseCase through the Presenter property to let the transition go on.
    /// </summary>
    public class MenuController : Controller<MenuController, Menu, DefaultPresenterFactory<Menu>> { }

    public class Bands : IPunctualBandPresenter
    {
        public IPunctualBandUseCase PunctualBandUseCase { get; } = new PunctualBandUseCase.Factory().Create();
    }

    public class Band : JalsaTia.Common.PunctualBand.Presentation.View.PunctualBand.PunctualBand
    {
        /// <summary>
        /// This is static so the test can subscribe to the band events before the Band component
        /// exists and resolves this presenter.
        /// </summary>
        public static readonly Bands Presenter = new Bands();
        protected override IPunctualBandPresenter ResolvePresenter() => Presenter;
    }

    static T Button<T>(string name) where T : Component
    {
        // The Animator and GeneralDispatcher are part of the object before T is added.
        // World.EndClip later looks up the GeneralDispatcher on this same object.
        var go = new GameObject(name, typeof(Animator), typeof(GeneralDispatcher));
        return go.AddComponent<T>();
    }

    [Fact]
    public void A_tap_plays_its_trigger_and_raises_its_event_when_the_clip_ends()
    {
        Engine.Reset();
        var pad = Button<Pad>("pad");
        var taps = 0;
        pad.TapAsObservable().Subscribe(_ => taps++);
        // The PumpWithSound trigger is already set without any tap input. The tap event is raised
        // only by that clip's end event, not by the end of the Show clip.
        Assert.True(pad.GetComponent<Animator>().IsTriggerSet("PumpWithSound"));
        World.EndClip(pad, "Show");
        Assert.Equal(0, taps);
        World.EndClip(pad, "PumpWithSound");
        Assert.Equal(1, taps);
    }

    [Fact]
    public void A_transition_button_tap_goes_to_the_project_prefix_and_scene_name()
    {
        // The test starts in Top_Title with the current project set to Top, so the button's scene
        // name Academy resolves to the scene Top_Academy.
        Engine.Reset("Top_Title");
        EventActivator.Instance.Activate();
        Factory<TransitionUseCase>.Destroy();
        ContextManager.CurrentProject = ProjectContextEntityList.Instance.GetProjectContext(ProjectName.Top);
        var menu = new GameObject("menu").AddComponent<MenuController>().Presenter;
        var button = Button<ButtonTransition>("button");
        button.SceneName = new EnumSelection { EnumType = typeof(ProjectName).FullName, Value = "Academy" };
        Engine.Step();
        ExecuteEvents.Execute(button.gameObject, new PointerEventData(null), ExecuteEvents.pointerDownHandler);
        World.EndClip(button, "PumpWithSound");
        // The tap first loads Common_Transition. Top_Academy loads only after ReadyToToggleScene
        // is called on the menu's transition use case.
        Assert.True(World.Until(() => World.Loaded("Common_Transition")));
        menu.TransitionUseCase.ReadyToToggleScene();
        Assert.True(World.Until(() => World.Loaded("Top_Academy")));
    }

    [Fact]
    public void The_bands_raise_their_begin_and_end_events()
    {
        Engine.Reset();
        var entity = World.Asset<PunctualBandEntity>();
        // Each of the four prefab fields gets an object with an Animator and a GeneralDispatcher.
        // The band instantiates these as children named "<field>(Clone)", which the loop below
        // finds.
        foreach (var field in new[] { "bandStartPrefab", "bandFinishPrefab", "labelStartPrefab", "labelFinishPrefab" })
            World.Set(entity, field, new GameObject(field, typeof(Animator), typeof(GeneralDispatcher)));
        var events = new List<string>();
        Band.Presenter.OnBeginStartAsObservable().Subscribe(_ => events.Add("begin start"));
        Band.Presenter.OnEndStartAsObservable().Subscribe(_ => events.Add("end start"));
        Band.Presenter.OnBeginFinishAsObservable().Subscribe(_ => events.Add("begin finish"));
        Band.Presenter.OnEndFinishAsObservable().Subscribe(_ => events.Add("end finish"));
        var band = new GameObject("band").AddComponent<Band>();
        Engine.Step();
        // Only the two band clones are driven. Begin then end on the start band, followed by the
        // same on the finish band, gives the four events in the asserted order.
        foreach (var name in new[] { "bandStartPrefab(Clone)", "bandFinishPrefab(Clone)" })
        {
            var dispatcher = band.transform.Find(name).GetComponent<GeneralDispatcher>();
            dispatcher.DispatchBegin(new AnimationEvent());
            dispatcher.DispatchEnd(new AnimationEvent());
        }
        Assert.Equal(new[] { "begin start", "end start", "begin finish", "end finish" }, events);
    }
}
