/*
 * Runs Pavilion05's screens and models. It covers the map's mission panel on a fresh save, the
 * back-to-title dialog, the sorting rank, the restocking timer's stars, how customers and juices
 * are dealt, and dropping cans on a vending machine slot. Screen tests start the root through
 * LegacyScene, while the model tests call the singletons directly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Models.Pavilion05;
using Screen = Assemblies.Pavilion05.Operation;

[Collection("Engine")]
public class Pavilion05Tests
{
    [Fact]
    public void On_a_new_save_the_map_mission_panel_shows_five_different_missions()
    {
        StandIn.Engine.Reset();
        // The save is cleared before the root starts. After one step the panel is attached under
        // the root's Panel and its Perform coroutine runs for one second.
        DAO.Prefs.Base.Clear();
        var root = LegacyScene.Start<Assemblies.Pavilion05.Root>();
        StandIn.Engine.Step();
        var panel = new GameObject("Missions").AddComponent<Assemblies.Pavilion05.Map.OverlayMissionPanel>();
        panel.transform.SetParent(root.GetComponentInChildren<ZennoVik.Assemblies.Core.Panel>().transform);
        panel.StartCoroutine(panel.Perform());
        StandIn.Engine.Run(1f);
        // Inactive tabs are counted too, because of the true argument, and they must show five
        // distinct mission numbers.
        var tabs = root.GetComponentsInChildren<Assemblies.Pavilion05.Map.OverlayMissionTab>(true);
        Assert.Equal(5, tabs.Select(t => t.missionNo).Distinct().Count());
    }

    [Fact]
    public void The_back_to_title_dialog_shows_its_texts_and_its_positive_button_leads_to_the_title()
    {
        StandIn.Engine.Reset();
        var root = LegacyScene.Start<Assemblies.Pavilion05.Root>();
        Assert.True(World.Until(() => root.GetContainer<Assemblies.Pavilion05.Title.Container>() != null));
        // The title is swapped for the Recycle screen by hand, and the back-to-title confirmation
        // is asked from there.
        root.HideContainer<Assemblies.Pavilion05.Title.Container>();
        root.ShowContainer<Assemblies.Pavilion05.Recycle.Container>();
        root.ConfirmBackToTitle<Assemblies.Pavilion05.Recycle.Container>();
        ZennoVik.UI.Dialog.Button positive = null;
        // The test waits for the dialog content and its positive button to have performed before
        // reading the texts or pressing.
        Assert.True(LegacyScene.Until(() => root.GetComponentInChildren<ZennoVik.UI.Dialog.Content>()?.performed == true
            && (positive = root.GetComponentsInChildren<ZennoVik.UI.Dialog.Button>().FirstOrDefault(b => b.buttonType == ZennoVik.UI.Dialog.Button.ButtonType.Positive))?.performed == true, 10f));
        // The four texts are read in hierarchy order.
        Assert.Equal(new[] { "タイトルにもどりますか？", "タイトルにもどる", "もどる", "つづける" },
            root.GetComponentsInChildren<ZennoVik.Assemblies.Core.Text>().Select(t => t.text));

        // The positive press brings the title back and removes the Recycle container.
        positive.GetComponent<EventTrigger>().OnPointerDown(new PointerEventData(null));
        Assert.True(World.Until(() => root.GetContainer<Assemblies.Pavilion05.Title.Container>() != null));
        Assert.Null(root.GetContainer<Assemblies.Pavilion05.Recycle.Container>());
    }

    [Fact]
    public void A_sorting_round_is_ranked_by_its_points()
    {
        Recycle.instance.Reset();
        // After Reset the rank is 1. 10 below RANK2_POINT is still 1, RANK2_POINT itself gives 2
        // and RANK3_POINT gives 3, so reaching a bound exactly counts.
        Assert.Equal(1, Recycle.instance.JudgeGameRank());
        Recycle.instance.gamePoint = Recycle.RANK2_POINT - 10;
        Assert.Equal(1, Recycle.instance.JudgeGameRank());
        Recycle.instance.gamePoint = Recycle.RANK2_POINT;
        Assert.Equal(2, Recycle.instance.JudgeGameRank());
        Recycle.instance.gamePoint = Recycle.RANK3_POINT;
        Assert.Equal(3, Recycle.instance.JudgeGameRank());
    }

    [Fact]
    public void The_restocking_timer_puts_out_its_stars_one_by_one_as_time_passes()
    {
        StandIn.Engine.Reset();
        var stars = Enumerable.Range(1, 3).Select(i =>
        {
            var star = new GameObject("star").AddComponent<Assemblies.Pavilion05.Operation.TimerStar>();
            star.index = i;
            return star;
        }).ToArray();
        // Lit counts the stars not showing the off image.
        int Lit() => stars.Count(s => s.imageName != "time_gauge_star_off");

        // At TIMER_TIME[2] all three stars stay lit. One second past it, then past [1], then past
        // [0], each puts out one more star, down to none.
        foreach (var s in stars) s.CheckTime(Operation.TIMER_TIME[2]);
        Assert.Equal(3, Lit());
        foreach (var s in stars) s.CheckTime(Operation.TIMER_TIME[2] + 1);
        Assert.Equal(2, Lit());
        foreach (var s in stars) s.CheckTime(Operation.TIMER_TIME[1] + 1);
        Assert.Equal(1, Lit());
        foreach (var s in stars) s.CheckTime(Operation.TIMER_TIME[0] + 1);
        Assert.Equal(0, Lit());
    }

    [Fact]
    public void A_restocking_round_has_another_customer_than_the_last_and_a_different_juice_in_each_slot()
    {
        DAO.Prefs.Base.Clear();
        for (var round = 0; round < 20; round++)
        {
            // Each of twenty rounds reads the last customer from the save before Initialize. The
            // new customer must differ from it and lie from 1 to 7, and no juice may repeat across
            // the slots.
            var last = DAO.Prefs.GameDataPavilion05.GetOperationLastCustomer();
            Operation.instance.Initialize();
            Assert.NotEqual(last, Operation.instance.customerType);
            Assert.InRange(Operation.instance.customerType, 1, 7);
            var juices = Operation.instance.insertionSlotList.Select(c => c.juice).ToList();
            Assert.Equal(juices.Count, juices.Distinct().Count());
        }
    }

    [Fact]
    public void A_can_dropped_on_the_slot_of_its_juice_goes_in_and_one_let_go_elsewhere_does_not()
    {
        var root = LegacyScene.Open<Assemblies.Pavilion05.Root, Assemblies.Pavilion05.Title.Container, Screen.Container>();
        Screen.VendingMachine machine = null;
        Assert.True(LegacyScene.Until(() => (machine = root.GetComponentInChildren<Screen.VendingMachine>())?.performed == true, 10f));
        // A press on the machine comes first, then a wait of up to 30 seconds for a slot and a can
        // of the same juice to have performed.
        ExecuteEvents.Execute(machine.gameObject, new PointerEventData(null), ExecuteEvents.pointerDownHandler);
        Screen.InsertionSlot slot = null;
        Screen.Can can = null;
        Assert.True(LegacyScene.Until(() => (slot = root.GetComponentInChildren<Screen.InsertionSlot>())?.performed == true
            && (can = root.GetComponentsInChildren<Screen.Can>().FirstOrDefault(c => c.canType.juice == slot.canType.juice))?.performed == true, 30f));
        // onSlot is the slot's screen point through camera2D.
        var onSlot = (Vector2)root.camera2D.WorldToScreenPoint(slot.transform.position);
        // A drop is a drag to the point, then its end, then three seconds for the can to settle.
        void Drop(Vector2 at)
        {
            var data = new PointerEventData(EventSystem.current) { position = at };
            ExecuteEvents.Execute(can.gameObject, data, ExecuteEvents.dragHandler);
            ExecuteEvents.Execute(can.gameObject, data, ExecuteEvents.endDragHandler);
            StandIn.Engine.Run(3f);
        }

        // The first drop is 300 pixels above the slot and misses. isFull stays false after it and
        // after two drops on the slot, and turns true on the third.
        Drop(onSlot + new Vector2(0, 300));
        Drop(onSlot);
        Drop(onSlot);
        Assert.False(slot.isFull);
        Drop(onSlot);
        Assert.True(slot.isFull);
    }
}
