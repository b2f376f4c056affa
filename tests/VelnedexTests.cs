/*
 * Tests the Velnedex workshop steps: boiling noodles in nets, the noodle machine, the doneness
 * timer and stomping dough. BoilStates puts the boil-state list at the front of the generic entity
 * container, which the boil and net tests need before their use cases are built. The presenter
 * test runs timed play through the Engine. The other tests call use cases directly and read their
 * state from observables and timeline names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using JalsaTia.Velnedex.Data.DataStore.Timeline.Workshop;
using JalsaTia.Velnedex.Data.Entity.ScriptableObject;
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Domain.Model;
using JalsaTia.Velnedex.Domain.UseCase;
using JalsaTia.Velnedex.Presentation.Presenter.Workshop;
using UniRx;
using UnityEngine;
using UnityEngine.Playables;
using Xunit;
using Engine = StandIn.Engine;
using BoilTimeline = JalsaTia.Velnedex.Domain.Enumerates.Workshop.TimelineName.Boil;

[Collection("Engine")]
public class VelnedexTests
{
    /// <summary>
    /// Every net position in enum order, used to subscribe to each net and look it up.
    /// </summary>
    static readonly NetPosition[] Positions = (NetPosition[])Enum.GetValues(typeof(NetPosition));

    // The boil-state list the nets read their voice from, as the project's entity container holds it.
    static void BoilStates()
    {
        // Four boil states keyed 0 to 3, each with an empty value.
        var list = ScriptableObject.CreateInstance<NoodleBoilStatePairEntityList>();
        JsonUtility.FromJsonOverwrite("{\"list\":[{\"key\":0,\"value\":{}},{\"key\":1,\"value\":{}},{\"key\":2,\"value\":{}},{\"key\":3,\"value\":{}}]}", list);
        GenericEntityContainerDataStore.CreateDefaultInstance().EntityList.Insert(0, list);
    }

    [Fact]
    public void Boiling_a_net_opens_when_the_noodles_turn_very_hard_and_a_tap_scoops_it()
    {
        Engine.Reset();
        BoilStates();
        var store = new GameObject("Timelines").AddComponent<BoilDataStore>();
        foreach (BoilTimeline name in Enum.GetValues(typeof(BoilTimeline)))
            store.TimelineEntityList.Add(new JalsaTia.Velnedex.Data.Entity.Workshop.TimelineEntity.Boil { Name = name, PlayableDirector = new GameObject(name.ToString()).AddComponent<PlayableDirector>() });
        var boil = new BoilPresenter.Factory().Create();
        var opened = new List<NetPosition>();
        // Each position's stream reports the net that opens there.
        foreach (var p in Positions) boil.OnActiveNetAsObservable(p).Subscribe(x => opened.Add(x.Position));
        var scooped = 0;
        boil.OnCorrectBoilStateAsObservable().Subscribe(_ => scooped++);

        boil.StartScene();
        // Nothing opens before 4 seconds. By 4.4 seconds exactly one net has opened, in line with
        // the VeryHard window that the timer test shows opening at second 4.
        Engine.Run(3.9f);
        Assert.Empty(opened);
        Engine.Run(0.5f);
        // Choosing the opened net counts as one correct scoop.
        boil.ChoiceNet(Assert.Single(opened));
        Assert.Equal(1, scooped);
    }

    [Fact]
    public void The_noodle_machine_takes_three_cranks_a_noodle_and_clears_at_the_third_cut()
    {
        var machine = new NoodleMachineUseCase.Factory().Create();
        var clear = false;
        machine.OnChangeStateAsObservable(NoodleMachineState.Clear).Subscribe(_ => clear = true);
        var names = new List<string>();
        // The first NextState leaves the starting state. After that each crank adds 151 to the
        // handle score, and each noodle ends with a cut that adds 11.
        machine.NextState();
        for (var noodle = 0; noodle < 3; noodle++)
        {
            for (var crank = 0; crank < 3; crank++)
            {
                machine.AddHandleScore(151);
                names.Add(machine.GetCurrentTimelineName().ToString());
                machine.NextState();
            }
            machine.AddNoodleScore(11);
            // The third cut is named Clear, not Cut3, and the Clear state fires only after the
            // NextState that follows it.
            names.Add(machine.GetCurrentTimelineName().ToString());
            Assert.False(clear);
            machine.NextState();
        }
        Assert.True(clear);
        Assert.Equal("Noodle1 Noodle2 Noodle3 Cut1 Noodle4 Noodle5 Noodle6 Cut2 Noodle7 Noodle8 Noodle9 Clear", string.Join(" ", names));
    }

    [Fact]
    public void A_tap_scoops_an_active_net_misses_a_waiting_one_and_the_third_turn_ends_the_boil()
    {
        BoilStates();
        var nets = new NetUseCase.Factory().Create();
        nets.Reload();
        // Each model is the value its stream gives at subscription, so the test relies on the
        // stream emitting at once.
        var model = Positions.ToDictionary(p => p, p => { INetModel m = null; nets.OnChangeNoodleBoilStateAsObservable(p).Subscribe(x => m = x); return m; });
        int scooped = 0, already = 0, finished = 0;
        nets.OnCorrectBoilStateSubject.Subscribe(_ => scooped++);
        nets.AlreadyDoneAsObservable(NetPosition.Top).Subscribe(_ => already++);
        nets.OnFinishAsObservable().Subscribe(_ => finished++);

        // Hard boiling makes exactly one net Active; any other position is left waiting.
        nets.ChangeNoodleBoilState(NoodleBoilState.Hard);
        var active = model.Values.Single(x => x.State.Value == NetState.Active).Position;
        var waiting = Positions.First(p => p != active);
        // A tap on the active net is correct and scoops; a tap on a waiting net is incorrect and
        // does not.
        nets.Choice(active);
        nets.Choice(waiting);
        Assert.Equal((NetState.Correct, NetState.Incorrect, 1), (model[active].State.Value, model[waiting].State.Value, scooped));
        // A net marked Done answers a further tap through AlreadyDone instead of scoring.
        nets.ChangeNetState(active, NetState.Done);
        nets.Choice(active);
        Assert.Equal(1, already);

        // Ending a turn moves to turn 2, restarts the missed net and leaves the done one Done.
        // Only the third TurnEnd fires finish, and the turn count is 3 at that point.
        nets.TurnEnd();
        Assert.Equal((2, NetState.Restart, NetState.Done), (nets.Turn, model[waiting].State.Value, model[active].State.Value));
        nets.TurnEnd();
        Assert.Equal(0, finished);
        nets.TurnEnd();
        Assert.Equal((3, 1), (nets.Turn, finished));
    }

    [Fact]
    public void Each_doneness_window_opens_at_its_second_and_closes_two_seconds_later()
    {
        Engine.Reset();
        var timer = new NoodleTimerUseCase.Factory().Create();
        var log = new List<string>();
        timer.GetStartThresholdTimeAsObservable().Subscribe(s => log.Add($"{s}+{Mathf.Floor(timer.TimerValue)}"));
        timer.GetEndThresholdTimeAsObservable().Subscribe(s => log.Add($"{s}-{Mathf.Floor(timer.TimerValue)}"));
        var finished = false;
        timer.FinishedAsObservable.Subscribe(_ => finished = true);
        // A 25-second run finishes between 24.9 and 25.1 seconds. Each log entry pairs a state
        // with the floored second at which it opens (+) or closes (-).
        timer.Start(25f);
        Engine.Run(24.9f);
        Assert.False(finished);
        Engine.Run(0.2f);
        Assert.True(finished);
        // Windows open at 4, 9, 14 and 19 seconds and close two seconds later, in order from
        // VeryHard to Soft.
        Assert.Equal("VeryHard+4 VeryHard-6 Hard+9 Hard-11 Normal+14 Normal-16 Soft+19 Soft-21", string.Join(" ", log));
    }

    [Fact]
    public void Stomping_the_dough_runs_eight_steps_numbered_one_to_three_then_four_three_alternating()
    {
        // Dropping the cached dough use case makes the steps start from the beginning.
        Factory<DoughUseCase>.Destroy();
        var dough = new DoughUseCase.Factory().Create();
        var names = new List<string>();
        // One NextState moves past the start. Each loop pass then advances, reads the name and
        // advances again, so nine reads give eight steps and Clear.
        dough.NextState();
        for (var i = 0; i < 9; i++)
        {
            dough.NextState();
            names.Add(dough.GetCurrentTimelineName().ToString());
            dough.NextState();
        }
        Assert.Equal("Step1 Step2 Step3 Step4 Step3 Step4 Step3 Step4 Clear", string.Join(" ", names));
    }
}
