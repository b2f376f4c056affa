/*
 * Checks the Pavilion06 burger games in two ways. Model tables and the MakeBurger and SellOrder
 * singletons are driven directly. Scene tests open scenes through LegacyScene and advance
 * StandIn.Engine until a condition holds or a time limit passes. The singletons, prefs and engine
 * are shared, so each test resets or clears what it reads first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Models.Pavilion06;
using Screen = Assemblies.Pavilion06.SellOrder;

[Collection("Engine")]
public class Pavilion06Tests
{
    /// <summary>
    /// Three stars with index 1, 2 and 3 are checked against the Cheeseburger's star times. At
    /// times[2] all are lit. One second past it, only star 3 is off. One second past times[0],
    /// stars 1 and 2 are off too, so star 3 has the shortest limit.
    /// </summary>
    [Fact]
    public void A_burgers_gauge_stars_go_out_as_its_time_passes_three_last_kept_shortest()
    {
        StandIn.Engine.Reset();
        MakeBurger.instance.Clear();
        MakeBurger.instance.selected = MakeBurger.Burger.Cheeseburger;
        var stars = Enumerable.Range(1, 3).Select(i =>
        {
            var star = new GameObject("star").AddComponent<Assemblies.Pavilion06.MakeBurger.MakeBurgerCountGaugeStar>();
            star.index = i;
            return star;
        }).ToArray();
        var times = MakeBurger.TIMER_TIME[MakeBurger.Burger.Cheeseburger];
        // Any image name other than the off sprite counts as lit, so a star that never set its
        // image would also pass as lit.
        bool Lit(int index) => stars[index - 1].imageName != "time_gauge_star_off";

        foreach (var s in stars) s.CheckTime(times[2]);
        Assert.True(Lit(1) && Lit(2) && Lit(3));
        foreach (var s in stars) s.CheckTime(times[2] + 1);
        Assert.True(Lit(1) && Lit(2) && !Lit(3));
        // times[0] is the longest of the three, as the next test requires, so one second past it
        // is past every limit.
        foreach (var s in stars) s.CheckTime(times[0] + 1);
        Assert.False(Lit(1) || Lit(2));
    }

    [Fact]
    public void Every_regular_burger_has_its_steps_and_star_times_and_starts_on_the_bottom_bun()
    {
        // For each burger but Special, the first item of the first step must be 1001, every step
        // holds one to three items, and the star times must fall strictly.
        foreach (var burger in MakeBurger.BURGER_LIST.Where(b => b != MakeBurger.Burger.Special))
        {
            Assert.Equal(1001, MakeBurger.BURGER_ITEM_LIST[burger][0][0]);
            Assert.All(MakeBurger.BURGER_ITEM_LIST[burger], stage => Assert.InRange(stage.Count, 1, 3));
            var t = MakeBurger.TIMER_TIME[burger];
            // Worked case: times 90, 60, 30 pass; 60, 60, 30 fails because the first two are
            // equal; 95, 60, 30 fails because t[0] must stay under 95.
            Assert.True(t[0] > t[1] && t[1] > t[2] && t[0] < 95);
        }
    }

    /// <summary>
    /// Prefs and the SellOrder singleton are cleared so orderGroup starts from a known state. The
    /// test expects that just constructing a Customer registers it as the only customer and copies
    /// its order, item for item, into SellOrder.orderList.
    /// </summary>
    [Fact]
    public void A_customer_orders_from_the_rounds_group_and_the_next_round_takes_the_next_group()
    {
        DAO.Prefs.Base.Clear();
        SellOrder.instance.Clear();
        var group = SellOrder.instance.orderGroup;
        var customer = new Models.Pavilion06.Entity.Customer();

        Assert.Same(customer, SellOrder.instance.customerList.Single());
        Assert.InRange(customer.orderItemNoList.Count, 1, 3);
        Assert.Equal(customer.orderItemNoList.Count, customer.orderItemNoList.Distinct().Count());
        Assert.All(customer.orderItemNoList, i => Assert.Contains(i, SellOrder.ORDER_GROUPS[group]));
        Assert.Equal(customer.orderItemNoList, SellOrder.instance.orderList);

        // Each Clear moves on to the next order group and wraps around: with four groups, group 3
        // is followed by group 0. Clearing also empties the customer list.
        SellOrder.instance.Clear();
        Assert.Equal((group + 1) % SellOrder.ORDER_GROUPS.Count, SellOrder.instance.orderGroup);
        Assert.Empty(SellOrder.instance.customerList);
    }

    /// <summary>
    /// The scene is opened through the title and MakeBurger containers. Once the menu shows, the
    /// teriyaki burger is chosen. The test then polls for up to sixty seconds until MakeArea
    /// reports the tutorial done, recording each voice clip on the way.
    /// </summary>
    [Fact]
    public void A_chosen_burgers_tutorial_names_each_ingredient_then_the_making_starts()
    {
        var root = LegacyScene.Open<Assemblies.Pavilion06.Root, Assemblies.Pavilion06.Title.Container, Assemblies.Pavilion06.MakeBurger.Container>();
        Assert.True(LegacyScene.Until(() => root.GetComponentInChildren<Assemblies.Pavilion06.MakeBurger.MenuArea>() != null, 10f));
        // The teriyaki burger's last step is one item, the top bun.
        Assemblies.Pavilion06.MakeBurger.Container.instance.SelectBurger(MakeBurger.Burger.TeriyakiBurger);

        var voices = new System.Collections.Generic.HashSet<string>();
        Assert.True(LegacyScene.Until(() =>
        {
            // The clip name is sampled once per polled frame, so a voice is recorded only if it
            // plays on a sampled frame; a missing source or clip just adds null.
            voices.Add(ZennoVik.Libraries.ResourceLoader.instance.GetAudioSource("Voice")?.clip?.name);
            return root.GetComponentInChildren<Assemblies.Pavilion06.MakeBurger.MakeArea>()?.isFinishTutorial == true;
        }, 60f));
        Assert.Contains("IncludeBinaries/AudioItems/Pavilion06/MakeBurger/Ingredient/VO_mc_hamburger_teriyaki", voices);
        Assert.Contains("IncludeBinaries/AudioItems/Pavilion06/MakeBurger/Ingredient/VO_mc_hamburger_description_done", voices);
        // The making starts: the ingredient icons take taps.
        Assert.True(LegacyScene.Until(() => root.GetComponentsInChildren<Assemblies.Pavilion06.MakeBurger.MakeBurgerIcon>().Any(i => i.eventReceivable), 10f));
    }

    [Fact]
    public void A_customer_handed_all_its_ordered_items_is_done_and_the_next_one_comes()
    {
        StandIn.Engine.Reset();
        DAO.Prefs.Base.Clear();
        var root = LegacyScene.Start<Assemblies.Pavilion06.Root>();
        StandIn.Engine.Step();
        var screen = new GameObject("SellOrder").AddComponent<Screen.Container>();
        screen.transform.SetParent(root.GetComponentInChildren<ZennoVik.Assemblies.Core.Panel>().transform);
        Assert.True(LegacyScene.Until(() => screen.performed, 5f));
        var customer = root.GetComponentInChildren<Screen.Customer>(true);
        // A three-item order, so that finishing one item early would show.
        var group = SellOrder.ORDER_GROUPS[SellOrder.instance.orderGroup];
        // The customer's list and SellOrder.orderList get separate lists holding the same three
        // numbers, and PrepareGameStart is called only after both are set.
        var order = SellOrder.instance.customerList.Single().orderItemNoList = group.Take(3).ToList();
        SellOrder.instance.orderList = order.ToList();
        customer.PrepareGameStart();
        var wrong = group[4];

        Assert.False(customer.CheckItem(wrong));
        // Items two and three are accepted while item one is still due. Three seconds later there
        // is still one customer, so a partial order does not finish it.
        foreach (var item in order.Skip(1)) Assert.True(customer.CheckItem(item));
        StandIn.Engine.Run(3f);
        Assert.Single(SellOrder.instance.customerList);

        // Item one completes the order, and handing it again is refused. Three seconds later a
        // second customer has joined customerList, and every number left in orderList belongs to
        // that new customer.
        Assert.True(customer.CheckItem(order[0]));
        Assert.False(customer.CheckItem(order[0]));
        StandIn.Engine.Run(3f);
        Assert.Equal(2, SellOrder.instance.customerList.Count);
        Assert.Empty(SellOrder.instance.orderList.Except(SellOrder.instance.customerList[1].orderItemNoList));
    }

    [Fact]
    public void A_round_goes_on_past_a_conveyor_item_held_up_onto_its_layer_and_let_go()
    {
        var root = LegacyScene.Open<Assemblies.Pavilion06.Root, Assemblies.Pavilion06.Title.Container, Screen.Container>();
        // Finds the first tappable conveyor item whose direct parent has a Conveyor, that is, one
        // still on the belt, or null if there is none.
        Screen.ConveyorItem Moving() => root.GetComponentsInChildren<Screen.ConveyorItem>().FirstOrDefault(i => i.eventReceivable && i.transform.parent.GetComponent<Screen.Conveyor>());
        Assert.True(LegacyScene.Until(() => Moving() != null, 30f));
        var press = new PointerEventData(null);
        // Presses the item, runs one second, and returns wherever the item has been put.
        Transform Hold(Screen.ConveyorItem item)
        {
            ExecuteEvents.Execute(item.gameObject, press, ExecuteEvents.pointerDownHandler);
            StandIn.Engine.Run(1f);
            return item.transform.parent;
        }

        // Held, an item goes up to a CanvasP1 panel made under the conveyor, which stays there as it sorts itself.
        var first = Moving();
        var panel = Hold(first);
        Assert.Equal("CanvasP1", panel.name);
        Assert.NotNull(panel.parent.GetComponent<Screen.Conveyor>());
        // Let go, over the customer's tray, which the release passes on to.
        first.uEventTrigger.OnPointerUp(press);
        root.GetComponentInChildren<Screen.CustomerTray>().uEventTrigger.OnPointerUp(press);
        StandIn.Engine.Run(1f);
        // A second after release the item is destroyed. Unity's overloaded == makes a destroyed
        // object compare equal to null, which this check relies on.
        Assert.True(first == null);
        // Assert.Same checks identity: the next held item goes to the very same CanvasP1 object,
        // not to a new one with the same name.
        Assert.Same(panel, Hold(Moving()));
    }
}
