/*
 * Drives the Pavilion01 cake game through LegacyScene, covering both its screens and the phase
 * data behind them. Cake.instance.DeterminateCakeType picks the cake, and Prepare.instance and
 * Processing.instance then hold the phase and step lists that the screens follow. A test therefore
 * picks its cake before the screen under test opens. Scene tests wait with LegacyScene.Until for a
 * container's performed flag and switch screens with ToggleContainer, whose first type argument is
 * the screen to open and whose second is the one to leave. Gestures are PointerEventData sent
 * through ExecuteEvents or straight to an item's uEventTrigger.
 */
using System.Collections.Generic;
using System.Linq;
using Models.Pavilion01;
using Models.Pavilion01.Enumerates;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Engine = StandIn.Engine;
using Screen = Assemblies.Pavilion01.Prepare;
using Step = Models.Pavilion01.Processing.StepTypeEnum;

[Collection("Engine")]
public class Pavilion01Tests
{
    [Fact]
    public void Leaving_a_cake_whose_topping_steps_say_nothing_for_the_title_the_cream_screen_opens_again()
    {
        StandIn.Engine.Reset();
        var root = LegacyScene.Start<Assemblies.Pavilion01.Root>();
        // The test only expects that, for Cake11, the Processing screen opens and performs again
        // in the second round.
        Cake.instance.DeterminateCakeType(CakeType.Cake11);
        for (var round = 0; round < 2; round++)
        {
            // A round may start only once the previous Processing screen is gone and the title has
            // performed again.
            Assert.True(LegacyScene.Until(() => root.GetContainer<Assemblies.Pavilion01.Processing.Container>() == null
                && root.GetContainer<Assemblies.Pavilion01.Title.Container>()?.performed == true, 10f));
            // Waits a second on the title before opening the Processing screen.
            StandIn.Engine.Run(1f);
            root.ToggleContainer<Assemblies.Pavilion01.Processing.Container, Assemblies.Pavilion01.Title.Container>();
            Assert.True(LegacyScene.Until(() => root.GetContainer<Assemblies.Pavilion01.Processing.Container>()?.performed == true, 10f));
            // A second later, the pause dialog's "back to the title".
            StandIn.Engine.Run(1f);
            // Leaving goes straight back to the title; the second round then checks that the
            // Processing screen can open and perform again.
            root.ToggleContainer<Assemblies.Pavilion01.Title.Container, Assemblies.Pavilion01.Processing.Container>();
        }
    }

    [Fact]
    public void A_cake_made_twice_in_one_session_reaches_its_decoration_both_times()
    {
        StandIn.Engine.Reset();
        var root = LegacyScene.Start<Assemblies.Pavilion01.Root>();
        // A step with no entry in strokes is sent no gesture while the wait goes on.
        Cake.instance.DeterminateCakeType(CakeType.Cake09);
        // Each gesture in canvas units: the cut to the right, a topping down, the knife up and down on top, then to and fro on the side.
        (Vector2, Vector2) cut = (new Vector2(-452, -432), new Vector2(-200, -432)), topping = (new Vector2(10, 326), new Vector2(10, 100));
        (Vector2, Vector2) top = (new Vector2(0, -200), new Vector2(0, 200)), side = (new Vector2(-400, -300), new Vector2(400, -300));
        // Each entry is a start point and an end point in canvas units.
        var strokes = new Dictionary<Step, (Vector2, Vector2)>
        {
            // Cream and fruit share the downward topping stroke, both upper spreads share one
            // stroke, and both side spreads share another.
            [Step.CutCircle] = cut, [Step.Cream] = topping, [Step.Fruit] = topping,
            [Step.SpreadUpperLeft] = top, [Step.SpreadUpperRight] = top, [Step.SpreadSideLeft] = side, [Step.SpreadSideRight] = side,
        };
        for (var round = 0; round < 2; round++)
        {
            // Waiting for isToggling to end keeps the next toggle from starting while the last one
            // is still running.
            Assert.True(LegacyScene.Until(() => root.GetContainer<Assemblies.Pavilion01.Title.Container>()?.performed == true && !root.isToggling, 10f));
            root.ToggleContainer<Assemblies.Pavilion01.Processing.Container, Assemblies.Pavilion01.Title.Container>();
            Assert.True(LegacyScene.Until(() => root.GetContainer<Assemblies.Pavilion01.Processing.Container>()?.performed == true, 10f));
            // Gestures go to the Processing screen's own object, not to a child of it.
            var screen = root.GetContainer<Assemblies.Pavilion01.Processing.Container>().gameObject;
            // Turns a canvas point into a screen point through the root's 2D camera, which
            // LegacyScene sizes pixel for pixel to the canvas.
            PointerEventData At(Vector2 p) => new PointerEventData(null) { position = root.camera2D.WorldToScreenPoint(p) };
            Assert.True(LegacyScene.Until(() =>
            {
                // Every check looks at the current step, the first in stepList, and repeats its
                // stroke: a press at the start, then drags to the end, back to the start and to
                // the end again.
                if (strokes.TryGetValue(Processing.instance.stepList[0].step, out var s))
                {
                    ExecuteEvents.Execute(screen, At(s.Item1), ExecuteEvents.pointerDownHandler);
                    foreach (var p in new[] { s.Item2, s.Item1, s.Item2 }) ExecuteEvents.Execute(screen, At(p), ExecuteEvents.dragHandler);
                }
                // The wait ends when the Decoration screen has performed and no toggle is running.
                return root.GetContainer<Assemblies.Pavilion01.Decoration.Container>()?.performed == true && !root.isToggling;
            }, 60f));
            // Goes back to the title, so the second round makes the same cake again in the same
            // session.
            root.ToggleContainer<Assemblies.Pavilion01.Title.Container, Assemblies.Pavilion01.Decoration.Container>();
        }
    }

    [Fact]
    public void The_title_app_link_opened_closed_and_opened_again_hides_its_spinner_again()
    {
        StandIn.Engine.Reset();
        var root = LegacyScene.Start<Assemblies.Pavilion01.Root>();
        // Waits for the title's AppLink to perform before opening it.
        Assert.True(LegacyScene.Until(() => root.GetComponentInChildren<Assemblies.Pavilion01.Title.AppLink>()?.performed == true, 10f));
        var link = root.GetComponentInChildren<Assemblies.Pavilion01.Title.AppLink>();
        // The spinner belongs to the title container, so the same object is checked after each
        // open.
        var spinner = Assemblies.Pavilion01.Title.Container.instance.spinner;
        link.Open();
        // Opening shows a close button, and by then the spinner must be hidden at alpha 0.
        Assert.True(LegacyScene.Until(() => root.GetComponentInChildren<Assemblies.Pavilion01.Title.AppLinkCloseButton>()?.performed == true && spinner.alpha == 0f, 5f));
        // Pressing the close button closes the link before it is opened again.
        ExecuteEvents.Execute(root.GetComponentInChildren<Assemblies.Pavilion01.Title.AppLinkCloseButton>().gameObject, new PointerEventData(null), ExecuteEvents.pointerDownHandler);
        StandIn.Engine.Run(2f);
        link.Open();
        StandIn.Engine.Run(2f);
        // After the second open the spinner must again end at alpha 0.
        Assert.Equal(0f, spinner.alpha);
    }

    [Fact]
    public void A_free_piece_dropped_on_a_free_spot_of_cake22_shows_the_piece_not_its_tray_icon()
    {
        // Cake22 is chosen before Open starts the scene and goes over to the Decoration screen.
        Cake.instance.DeterminateCakeType(CakeType.Cake22);
        var root = LegacyScene.Open<Assemblies.Pavilion01.Root, Assemblies.Pavilion01.Title.Container, Assemblies.Pavilion01.Decoration.Container>();
        // Returns null until the Decoration container exists and holds a Cake22Controller.
        Assemblies.Pavilion01.Decoration.Cake22Controller Rounds() => root.GetContainer<Assemblies.Pavilion01.Decoration.Container>()?.decorationController as Assemblies.Pavilion01.Decoration.Cake22Controller;
        // The free piece is the first performed SenderItem whose Identifier is -1.
        Assemblies.Pavilion01.Decoration.SenderItem Piece() => root.GetComponentsInChildren<Assemblies.Pavilion01.Decoration.SenderItem>().FirstOrDefault(s => s.Identifier == -1 && s.performed);
        // The rounds before the free one end as their finish flags say.
        Assert.True(LegacyScene.Until(() =>
        {
            // Keeps waiting while the controller is missing.
            if (Rounds() is not { } c) return false;
            // Each check ends the current round at once: the side part when sideDecorations is
            // set, otherwise the top part.
            if (c.sideDecorations == null) c.isFinishTopDecorationPart = true; else c.isFinishSideDecorationPart = true;
            // The wait stops once the first spot is the free one, with Identifier -1, and the free
            // piece is shown.
            return c.decorations?[0].Identifier == -1 && Piece() != null;
        }, 30f));
        var (piece, spot, data) = (Piece(), Rounds().decorations[0], new PointerEventData(null));
        ExecuteEvents.Execute(piece.gameObject, data, ExecuteEvents.pointerDownHandler);
        // The piece is let go half the Decoration container's width to the right of the spot.
        piece.position = spot.position + new Vector2(root.GetContainer<Assemblies.Pavilion01.Decoration.Container>().size.x / 2f, 0f);
        piece.uEventTrigger.OnPointerUp(data);
        // The spot then shows the piece's image, whose name starts with free_deco, rather than the
        // tray icon.
        Assert.StartsWith("free_deco", spot.imageName);
    }

    [Fact]
    public void The_chosen_cake_gives_its_phase_script_and_ingredients()
    {
        Cake.instance.DeterminateCakeType(CakeType.Cake09);
        // The Cake09 script opens with the common resource phase and contains a Pour phase.
        Assert.Equal(ContainerPreparePhase.CommonResourceReady, Prepare.instance.phaseList[0]);
        Assert.Contains(ContainerPreparePhase.Pour, Prepare.instance.phaseList);
        // For Cake09 the ingredients come in exactly this order.
        Assert.Equal(new[] { IngredientType.Egg, IngredientType.Sugar, IngredientType.WheatFlour, IngredientType.BovineMilkAndButter },
            Prepare.ingredientListMap[Cake.instance.cakeType]);
    }

    [Fact]
    public void The_special_cake_has_its_script_and_the_apple_pie_its_own_flow()
    {
        Cake.instance.DeterminateCakeType(CakeType.Special);
        // Same checks the reference: Special reuses the very list of Cake07, yet keeps its own
        // cake type name.
        Assert.Same(Prepare.phaseListMap[CakeType.Cake07], Prepare.instance.phaseList);
        Assert.Equal("Special", Cake.instance.cakeType.ToString());
        Cake.instance.DeterminateCakeType(CakeType.Cake15);
        // Cake15 starts at its own first apple pie phase and has an empty ingredient list.
        Assert.Equal(ContainerPreparePhase.ApplePie_01, Prepare.instance.phaseList[0]);
        Assert.Empty(Prepare.ingredientListMap[CakeType.Cake15]);
    }

    [Fact]
    public void The_apple_pie_screen_plays_its_first_guide_then_the_dough_fold_guide()
    {
        Cake.instance.DeterminateCakeType(CakeType.Cake15);
        LegacyScene.Open<Assemblies.Pavilion01.Root, Assemblies.Pavilion01.Title.Container, Assemblies.Pavilion01.ApplePie01.Container>();
        // Passes once the Voice source's clip name ends with the dough fold guide, within 15
        // seconds.
        Assert.True(LegacyScene.Until(() => ZennoVik.Libraries.ResourceLoader.instance.GetAudioSource("Voice")?.clip?.name.EndsWith("VO_guide_dough_fold") == true, 15f));
    }

    [Fact]
    public void The_bowl_takes_each_ingredient_dropped_on_it_and_its_first_drag_starts_the_stir()
    {
        Cake.instance.DeterminateCakeType(CakeType.Cake09);
        var root = LegacyScene.Open<Assemblies.Pavilion01.Root, Assemblies.Pavilion01.Title.Container, Screen.Container>();
        // Index 0 means the first ingredient is due to be dropped.
        Assert.True(LegacyScene.Until(() => root.GetContainer<Screen.Container>()?.currentIconDropIndex == 0, 15));
        var screen = root.GetContainer<Screen.Container>();
        ContainerPreparePhase Phase() => Prepare.instance.phase;
        var icons = screen.regionIcon.iconIngredientList;
        var data = new PointerEventData(null);
        // A drop with no icon gripped (pressing one not yet due grips none) pours nothing; a drag stirs only in the stir phases.
        ExecuteEvents.Execute(icons[1].gameObject, data, ExecuteEvents.pointerDownHandler);
        // Drops on the bowl with icon 1 pressed, then drags over the bowl while still in the Drop
        // phase.
        screen.bowl.uEventTrigger.OnDrop(data);
        ExecuteEvents.Execute(screen.bowl.gameObject, data, ExecuteEvents.dragHandler);
        Engine.Run(3);
        // Three seconds later nothing has changed: the phase is still Drop, the index is 0, and
        // icon 1 is not dropping.
        Assert.Equal((ContainerPreparePhase.Drop, 0, false), (Phase(), screen.currentIconDropIndex, icons[1].nowDropping));

        for (var i = 0; i < 2; i++)
        {
            // Each drop waits for its own turn, index i in the Drop phase.
            Assert.True(LegacyScene.Until(() => Phase() == ContainerPreparePhase.Drop && screen.currentIconDropIndex == i, 5));
            ExecuteEvents.Execute(icons[i].gameObject, data, ExecuteEvents.pointerDownHandler);
            screen.bowl.uEventTrigger.OnDrop(data);
            // Ending the drag releases the icon after the drop.
            ExecuteEvents.Execute(icons[i].gameObject, data, ExecuteEvents.endDragHandler);
        }
        Assert.True(LegacyScene.Until(() => Phase() == ContainerPreparePhase.StirBeforeByWhisk, 10));
        // Two ingredients are in the bowl when stirring begins.
        Assert.Equal(2, screen.bowl.bowlPut.index);
        ExecuteEvents.Execute(screen.bowl.gameObject, data, ExecuteEvents.dragHandler);
        // The first drag starts Stir: the whisk is shown at alpha 1 and the finger hint is hidden
        // at 0.
        Assert.Equal((ContainerPreparePhase.Stir, 1f, 0f), (Phase(), screen.whisk.alpha, screen.finger.alpha));
        for (var i = 0; i < 30; i++) ExecuteEvents.Execute(screen.bowl.gameObject, data, ExecuteEvents.dragHandler);
        // Thirty more drags finish the stir, leaving StirAfter with process 3.
        Assert.Equal((ContainerPreparePhase.StirAfter, 3), (Phase(), screen.bowl.bowlStir.process));
        // After stirring the screen goes back to Drop for the third ingredient, index 2.
        Assert.True(LegacyScene.Until(() => Phase() == ContainerPreparePhase.Drop && screen.currentIconDropIndex == 2, 5));
    }
}
