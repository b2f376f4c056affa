/*
 * Checks the ZennoVik library parts that the older apps are built on. These are the prepare and
 * perform lifecycle of assemblies, Sequence, save data in prefs, BackgroundWorker under
 * ThreadObserver, saving a recording, key event routing, the child lock and PelvezaPointManager.
 * Piece and Screen write each lifecycle stage to a shared log and hold their prepare step for a
 * set number of frames, so the lifecycle test can read both order and timing from the log. Tests
 * that need no scene use a bare Piece and step the engine once before using it; the rest open a
 * Root with LegacyScene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using Engine = StandIn.Engine;

[Collection("Engine")]
public class ZennoVikTests
{
    // An assembly whose prepare step holds after the given number of frames; it logs each stage.
    public class Piece : ZennoVik.Assemblies.Base
    {
        public List<string> log;
        public int frames;
        public override void BeforePrepare() => log.Add(name + " before");
        /// <summary>
        /// Counts calls, and the step holds from call frames+1 on: frames 0 holds at the first call
        /// and 5 at the sixth.
        /// </summary>
        public override void Prepare() { log.Add(name + " prepare"); var n = 0; onPrepareDelegateList.Add(() => ++n > frames); }
        public override void AfterPrepare() => log.Add(name + " after");
        public override IEnumerator Perform() { log.Add(name + " perform"); yield break; }
    }

    public class Screen : Piece
    {
        /// <summary>
        /// A Screen also waits for a child Piece to perform before it is reported performed.
        /// </summary>
        public override void Prepare() { base.Prepare(); ObserveToPerform<Piece>(); }
    }

    [Fact]
    public void Assemblies_prepare_until_their_steps_hold_then_perform_and_report_performed_upward()
    {
        Engine.Reset();
        var log = new List<string>();
        var screen = new GameObject("screen").AddComponent<Screen>();
        var piece = new GameObject("piece").AddComponent<Piece>();
        piece.transform.SetParent(screen.transform);
        (screen.log, screen.frames, piece.log, piece.frames) = (log, 0, log, 5);
        // Two steps are enough for the screen to perform but not for the piece to finish
        // preparing.
        Engine.Step(); Engine.Step();

        Assert.Contains("screen perform", log);
        Assert.DoesNotContain("piece after", log);
        // The screen has run Perform, yet it is not reported performed while its child piece is
        // not.
        Assert.False(screen.performed);

        Engine.Run(0.5f);
        // The piece's stages come in lifecycle order, each exactly once.
        Assert.Equal(new[] { "piece before", "piece prepare", "piece after", "piece perform" }, log.FindAll(x => x.StartsWith("piece")));
        Assert.True(piece.performed);
        Assert.True(screen.performed);
    }

    [Fact]
    public void A_custom_play_sounds_the_named_item_on_the_named_source_until_it_ends()
    {
        Engine.Reset();
        // The Pavilion05 root brings in LegacyScene's prefab resolving, which hands an audio item
        // a silent one-second clip of 44100 samples at 44100 Hz.
        LegacyScene.Start<Assemblies.Pavilion05.Root>();
        var piece = new GameObject("piece").AddComponent<Piece>();
        (piece.log, piece.frames) = (new List<string>(), 0);
        Engine.Step();
        var done = false;
        // Plays the item at the path on a source named SE_gasin, waits 0.1, then waits for that
        // source to finish before setting done.
        piece.sequence.InitOrLoad("sounds").PlayCustom("Pavilion05/Map/anime_se/SE_gasin", "SE_gasin").Wait(0.1f).WaitForFinishPlay("SE_gasin").Add(() => done = true).Run();

        Assert.True(Engine.RunUntil(() => ResourceLoader.instance.GetAudioSource("SE_gasin")?.isPlaying == true, 1f));
        // The clip's name is the path LegacyScene gave it, so this confirms the right item is
        // playing.
        Assert.EndsWith("Pavilion05/Map/anime_se/SE_gasin", ResourceLoader.instance.GetAudioSource("SE_gasin").clip.name);
        // The one-second clip must end well inside the three seconds allowed.
        Assert.True(Engine.RunUntil(() => done, 3f));
    }

    [Fact]
    public void A_step_removed_from_a_sequence_does_not_run()
    {
        Engine.Reset();
        var piece = new GameObject("piece").AddComponent<Piece>();
        (piece.log, piece.frames) = (new List<string>(), 0);
        Engine.Step();
        var steps = new List<string>();
        // The step is kept in a variable so that Remove gets the same delegate Add got.
        Sequence.SequenceCallbackDelegate b = () => steps.Add("b");
        piece.sequence.InitOrLoad("steps").Add(() => steps.Add("a")).Add(b).Remove(b).Add(() => steps.Add("c")).Run();

        Assert.True(Engine.RunUntil(() => steps.Contains("c"), 1f));
        // b never runs, and a and c run once each, in order.
        Assert.Equal(new[] { "a", "c" }, steps);
    }

    [Fact]
    public void Save_data_is_written_and_read_back()
    {
        DAO.Prefs.Base.Clear();
        DAO.Prefs.GameDataPavilion05.PutClearedMission(Models.Pavilion05.Map.MissionNo.Gas);
        DAO.Prefs.GameDataPavilion05.PutClearedMission(Models.Pavilion05.Map.MissionNo.Wallet);
        // Putting Gas a second time adds nothing.
        DAO.Prefs.GameDataPavilion05.PutClearedMission(Models.Pavilion05.Map.MissionNo.Gas);
        DAO.Prefs.GameDataMain.AddShownNotificationId(7);

        // The cleared missions are kept by number, in the order they were first put.
        Assert.Equal(new List<int> { 4, 1 }, DAO.Prefs.GameDataPavilion05.GetClearedMission());
        Assert.Equal(new List<int> { 7 }, DAO.Prefs.GameDataMain.GetShownNotificationIdList());
        // The data is also written to the prefs JSON file under persistentDataPath.
        Assert.Contains("7", System.IO.File.ReadAllText(System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "PreviewLabs.PlayerPrefs.json")));
    }

    [Fact]
    public void A_background_worker_works_off_the_main_thread_and_completes_on_it()
    {
        Engine.Reset();
        var main = Thread.CurrentThread.ManagedThreadId;
        // worked starts as the main thread's id, so the check below fails unless DoWork ran and
        // set it.
        int worked = main, completed = 0;
        object result = null;
        var worker = new BackgroundWorker();
        // 21 doubled gives the 42 checked below.
        worker.DoWork += (s, e) => { worked = Thread.CurrentThread.ManagedThreadId; Thread.Sleep(50); e.Result = (int)e.Argument * 2; };
        worker.RunWorkerCompleted += (s, e) => { completed = Thread.CurrentThread.ManagedThreadId; result = e.Result; };
        // ThreadObserver is given the worker before the worker starts.
        ThreadObserver.instance.Observe(worker);
        worker.RunWorkerAsync(21);

        Assert.True(worker.IsBusy);
        // The result arrives only while the engine steps.
        Assert.True(Engine.RunUntil(() => result != null, 5));
        Assert.NotEqual(main, worked);
        // The completion handler runs on the test's own thread.
        Assert.Equal(main, completed);
        Assert.Equal(42, result);
        Assert.False(worker.IsBusy);
    }

    [Fact]
    public void A_recording_whose_file_cannot_be_written_is_not_marked_saved_and_the_wait_for_the_save_ends()
    {
        Engine.Reset();
        // The folder does not exist, so the file cannot be written.
        var item = ZennoVik.Assemblies.Components.RecordableAudioItem.CreateInstance("NoSuchFolder/VendingMachine0", 5);
        item.audioClip = AudioClip.Create("VendingMachine0", 44100, 1, 44100, false);
        var ended = false;
        // onAfterSave must be called even when the save fails.
        item.onAfterSave = _ => ended = true;
        item.Save();

        Assert.True(Engine.RunUntil(() => ended, 5));
        Assert.False(item.hasCompleteSave);
    }

    [Fact]
    public void After_a_handler_is_removed_a_key_still_goes_to_the_newest_handler_and_polling_goes_on()
    {
        Engine.Reset();
        var calls = new List<string>();
        var screen = new GameObject("screen").AddComponent<ZennoVik.Assemblies.Core.Base>();
        var dialog = new GameObject("dialog").AddComponent<ZennoVik.Assemblies.Core.Base>();
        var keys = new KeyEventManager();
        // There are two Escape handlers, the dialog's registered after the screen's, plus a Return
        // handler on the screen.
        keys.RegisterKeyUpEventHandler(screen, KeyCode.Escape, () => { calls.Add("screen"); return true; });
        keys.RegisterKeyUpEventHandler(dialog, KeyCode.Escape, () => { calls.Add("dialog"); return true; });
        keys.RegisterKeyUpEventHandler(screen, KeyCode.Return, () => { calls.Add("return"); return true; });
        // Only the screen's key-up Return handler is removed; its Escape handler stays.
        keys.RemoveKeyEventHandlersByComponent(screen, KeyEventManager.KeyEventType.Up, KeyCode.Return);

        // Both keys count as released for this one poll, then are cleared so no other test sees
        // them.
        Input.Released.UnionWith(new[] { KeyCode.Escape, KeyCode.Return });
        try { keys.InvokeKeyEvent(); }
        finally { Input.Released.Clear(); }
        // Escape goes only to the newest handler, which returns true, and Return reaches no
        // handler.
        Assert.Equal(new[] { "dialog" }, calls);
    }

    [Fact]
    public void The_child_lock_opens_after_three_correct_taps_in_a_row()
    {
        Engine.Reset();
        var unlocked = 0;
        var gate = new GameObject("gate").AddComponent<ZennoVik.UI.ChildLock.Container>();
        gate.onUnlock = () => unlocked++;
        // Two correct taps unlock nothing, even after a second.
        gate.correctCount = 2;
        Engine.Run(1);
        Assert.Equal(0, unlocked);

        // The third tap unlocks after a short delay: not by 0.3 seconds, but exactly once by 0.8.
        gate.correctCount += 1;
        Engine.Run(0.3f);
        Assert.Equal(0, unlocked);
        Engine.Run(0.5f);
        Assert.Equal(1, unlocked);
    }

    [Fact]
    public void A_shown_child_lock_waits_for_three_taps_on_the_named_star()
    {
        Engine.Reset();
        var root = LegacyScene.Start<Assemblies.Main.Root>();
        Assert.True(LegacyScene.Until(() => root.GetContainer<Assemblies.Main.Top.Container>()?.performed == true, 10f));
        var unlocked = 0;
        // Shows the child lock over the Top screen with a callback that counts unlocks.
        var gate = ZennoVik.Utilities.UI.ChildLock(() => unlocked++);
        ZennoVik.UI.ChildLock.ButtonStar[] stars = null;
        // Waits until the gate has three stars and all of them have performed.
        Assert.True(LegacyScene.Until(() => (stars = gate.GetComponentsInChildren<ZennoVik.UI.ChildLock.ButtonStar>()).Length == 3 && Array.TrueForAll(stars, s => s.performed), 5f));
        Engine.Run(1);
        Assert.Equal(0, unlocked);

        // The star to tap is the one whose colour matches the gate's starColor.
        var star = Array.Find(stars, s => s.starColor == gate.starColor);
        // Three clicks on that star, then, a second later, exactly one unlock.
        for (var i = 0; i < 3; i++) star.GetComponent<UnityEngine.EventSystems.EventTrigger>().OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null));
        Engine.Run(1);
        Assert.Equal(1, unlocked);
    }

    [Fact]
    public void The_points_agent_answers_offline_at_once_and_online_by_the_platform_message()
    {
        Engine.Reset();
        var answers = new List<object>();
        // With no reachability set, authentication answers Error at once.
        PelvezaPointManager.instance.Authentication(r => answers.Add(r));
        Assert.Equal(new object[] { PelvezaPointManager.Result.Error }, answers);

        // From here on, the platform reports being reachable over the local network.
        Environment.SetEnvironmentVariable("STANDIN_REACHABILITY", "ReachableViaLocalAreaNetwork");
        try
        {
            PelvezaPointManager.instance.GetCurrentPoint(p => answers.Add(p));
            // Online, no answer comes until the platform message arrives.
            Assert.Single(answers);
            // The message carries the points as text, and the callback gets 120 as a number.
            GameObject.Find("PelvezaPointManager").SendMessage("OnCompleteGetCurrentPoint", "120");
            Assert.Equal(120, answers[1]);
        }
        finally { Environment.SetEnvironmentVariable("STANDIN_REACHABILITY", null); }
    }
}
