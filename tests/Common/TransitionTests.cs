/*
 * Checks the order of scene loads and unloads when a transition goes from Top_Title to Top_Main.
 */
using CAFU.Core.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.Transition.Presentation.View.Transition;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityModule.AnimationEventDispatcher;
using Xunit;

[Collection("Engine")]
public class TransitionTests
{
    [Fact]
    public void The_overlay_loads_the_tracked_scenes_unload_the_target_loads_and_the_overlay_goes()
    {
        Engine.Reset("Top_Title");
        Factory<TransitionUseCase>.Destroy();
        World.Hold("Common_Transition", typeof(Animator), typeof(GeneralDispatcher), typeof(Controller), typeof(Content));
        new TransitionUseCase.Factory().Create().Transition("Top_Main");
        // The content's Show trigger is set once the transition scene has loaded. The end of its
        // Show clip leads to the scene swap and then the Hide trigger. The end of the Hide clip
        // unloads the transition scene.
        Assert.True(World.Until(() => Object.FindObjectOfType<Content>()?.GetComponent<Animator>().IsTriggerSet("Show") == true));

        var content = Object.FindObjectOfType<Content>();
        World.EndClip(content, "Show");
        Assert.True(World.Until(() => content.GetComponent<Animator>().IsTriggerSet("Hide")));
        World.EndClip(content, "Hide");
        Engine.Run(0.2f);
        // A "+" marks a load and a "-" an unload. The overlay comes in before the old scene goes,
        // and it leaves only after the new scene is in.
        Assert.Equal(new[] { "+Common_Transition", "-Top_Title", "+Top_Main", "-Common_Transition" }, SceneManager.History);
    }
}
