/*
 * Tests Obdara's bento use cases and its webcam prototype scene. The bento tests load grid and
 * food condition assets from JSON through HoldSpecialBento and call the use cases directly. The
 * webcam test builds the button, monitor and wipe views by hand and wires them into a
 * WebCamInstaller under a Zenject SceneContext. It then presses buttons with and without webcam
 * authorization.
 */
using System.Collections.Generic;
using JalsaTia.Obdara.Data.Entity.ScriptableObject;
using JalsaTia.Obdara.Domain.Model;
using JalsaTia.Obdara.Domain.UseCase;
using JalsaTia.Obdara.Prototype.Application.Installer;
using JalsaTia.Obdara.Prototype.Presentation.View.WebCam;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Zenject;
using static JalsaTia.Obdara.Application.Enumerate.StackSpecialBento;
using Engine = StandIn.Engine;

[Collection("Engine")]
public class ObdaraTests
{
    // A 2x2 rice grid; rice may be placed once (upper 1) and its threshold is 2 pieces.
    static void HoldSpecialBento()
    {
        Engine.Reset();
        World.Asset<GridPairEntityList>("{\"list\":[{\"key\":0,\"value\":{\"x\":2,\"y\":2}}]}");
        World.Asset<GridImageEntity>("{}");
        World.Asset<FoodConditionPairEntityList>("{\"list\":[{\"key\":0,\"value\":{\"upperCount\":1,\"thresholdCount\":2}}]}");
    }

    static FoodModel Rice(int w, int h) => new FoodModel(FoodType.Rice, GridType.Rice, new Vector2Int(w, h), Vector2.zero, Vector2.zero, Vector2.zero, null);

    [Fact]
    public void Stirring_the_pork_cutlet_fills_the_gauge_by_at_most_50_a_drag_and_fires_past_100()
    {
        var mix = new CookPorkCutletBentoMixUseCase.Factory().Create();
        var full = 0;
        mix.OnGaugeMaxAsObservable().Subscribe(_ => full++);

        // Each drag adds at most 50. Drags of 80 and 50 add 100 in all, which does not fire; the
        // following 1 takes the gauge past 100 and fires once. Two more drags of 50 after that
        // fire nothing more.
        foreach (var drag in new[] { 80f, 50f }) mix.IncreaseGauge(drag);
        Assert.Equal(0, full);
        mix.IncreaseGauge(1f);
        Assert.Equal(1, full);
        mix.IncreaseGauge(50f);
        mix.IncreaseGauge(50f);
        Assert.Equal(1, full);
    }

    [Fact]
    public void A_special_bento_food_fits_only_inside_its_grid_as_the_current_food_up_to_its_count()
    {
        HoldSpecialBento();
        var grid = new StackSpecialBentoGridUseCase.Factory().Create();
        var cells = grid.GetGridModelListByGridType(GridType.Rice);

        // The 2x2 rice fits at cell 0 only as FoodType.Rice, and cell 3 refuses it.
        Assert.True(grid.CanSetFood(cells[0], Rice(2, 2), FoodType.Rice));
        Assert.False(grid.CanSetFood(cells[0], Rice(2, 2), FoodType.Main));
        Assert.False(grid.CanSetFood(cells[3], Rice(2, 2), FoodType.Rice));

        grid.SetFood(cells[0], Rice(1, 1));
        // After a 1x1 rice is set at cell 0, the cell list is read again. Cell 0 still accepts a
        // 1x1 rice but cell 1 does not, the upper count being one.
        cells = grid.GetGridModelListByGridType(GridType.Rice);
        Assert.True(grid.CanSetFood(cells[0], Rice(1, 1), FoodType.Rice));
        Assert.False(grid.CanSetFood(cells[1], Rice(1, 1), FoodType.Rice));
    }

    [Fact]
    public void The_threshold_is_reached_at_exactly_its_count()
    {
        HoldSpecialBento();
        var progress = new StackSpecialBentoGridProgressUseCase.Factory().Create();

        // With threshold 2, counts 1, 2 and 3 give false, true and false: only the exact count
        // reaches it.
        Assert.Equal(new[] { false, true, false }, new List<int> { 1, 2, 3 }.ConvertAll(n => progress.CheckReachThreashold(n, FoodType.Rice)));
    }

    /// <summary>
    /// Sends one pointer event straight to the view's GameObject, with no raycast.
    /// </summary>
    static void Press<T>(Component view, ExecuteEvents.EventFunction<T> handler) where T : IEventSystemHandler =>
        ExecuteEvents.Execute(view.gameObject, new PointerEventData(null), handler);

    [Fact]
    public void The_webcam_scene_asks_for_permission_and_shows_the_camera_once_granted()
    {
        Engine.Reset();
        UnityEngine.Application.Authorized.Clear();
        var controller = new GameObject("controller").AddComponent<Controller>();
        var request = new GameObject("request").AddComponent<ButtonRequest>();
        var play = new GameObject("play").AddComponent<ButtonPlay>();
        var capture = new GameObject("capture").AddComponent<ButtonCapture>();
        new GameObject("stop").AddComponent<ButtonStop>();
        new GameObject("save").AddComponent<ButtonSave>();
        new GameObject("load").AddComponent<ButtonLoad>();
        var monitor = new GameObject("monitor", typeof(RectTransform), typeof(RawImage), typeof(Monitor));
        monitor.GetComponent<RectTransform>().sizeDelta = new Vector2(800, 600);
        var wipe = new GameObject("wipe", typeof(RawImage), typeof(Wipe));
        var context = new GameObject("context");
        // The context is built inactive so the installer's fields can be set before activation,
        // when Unity runs the SceneContext's Awake.
        context.SetActive(false);
        var installer = context.AddComponent<WebCamInstaller>();
        // Fields are set by name; wipe and wipe2 both get the one Wipe.
        foreach (var (field, value) in new (string, object)[] { ("controller", controller), ("buttonPlay", play), ("buttonStop", Object.FindObjectOfType<ButtonStop>()), ("monitor", monitor.GetComponent<Monitor>()), ("wipe", wipe.GetComponent<Wipe>()), ("wipe2", wipe.GetComponent<Wipe>()) })
            World.Set(installer, field, value);
        context.AddComponent<SceneContext>().Installers.Add(installer);
        context.SetActive(true);
        Engine.Run(0.2f);

        // Refused at start: the camera is not made ready, so nothing is captured.
        Press(play, ExecuteEvents.pointerDownHandler);
        Press(capture, ExecuteEvents.pointerDownHandler);
        Assert.Null(wipe.GetComponent<RawImage>().texture);

        // The webcam is authorized and requested, then play and capture run with a short engine
        // run between steps. Authorization is cleared again before the checks.
        UnityEngine.Application.Authorized.Add(UserAuthorization.WebCam);
        Press(request, ExecuteEvents.pointerClickHandler);
        Engine.Run(0.2f);
        Press(play, ExecuteEvents.pointerDownHandler);
        Engine.Run(0.2f);
        Press(capture, ExecuteEvents.pointerDownHandler);
        UnityEngine.Application.Authorized.Clear();

        // Once playing, the monitor is expected at half its 800x600 size, and the texture captured
        // into the wipe is 640 wide.
        Assert.Equal(new Vector2(400, 300), monitor.GetComponent<RectTransform>().sizeDelta);
        Assert.Equal(640, wipe.GetComponent<RawImage>().texture.width);
    }
}
