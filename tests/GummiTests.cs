/*
 * Checks the Gummi model and game manager: clearing a stage and keeping its best stars, merging a
 * server pack list into the game.json cached under Application.persistentDataPath, and hiding
 * packs that need a newer app version. It also covers matching a board, finding flavours, and the
 * parental gate. Stage JSON is built from Red, which leaves its object open so that each use
 * appends its own fields and closing brace. The load tests first set M.Manager.Instance.Game to
 * null and write the cache. They then start M.Game.Load or a Content inside a World.Server scope
 * that answers with the given list, and poll World.Until for the result.
 */
using System.IO;
using System.Linq;
using JalsaTia.Gummi.Assembly.Game.Gauge;
using JalsaTia.Gummi.Assembly.Game.TestTube;
using UnityEngine;
using UnityModule;
using Xunit;
using Engine = StandIn.Engine;
using M = JalsaTia.Gummi.Model;
using G = JalsaTia.Gummi.Assembly.Game.Gummi;

[Collection("Engine")]
public class GummiTests
{
    // One red gummy on the floor of tube 0; the order card wants it there.
    const string Red = "{\"start_positions\":[{\"flavor_code\":\"red\",\"x\":0,\"y\":0}],\"finish_positions\":[{\"flavor_code\":\"red\",\"x\":0,\"y\":0}]";

    /// <summary>
    /// Parses stage JSON with Unity's JsonUtility; fields absent from the JSON keep their defaults.
    /// </summary>
    static M.Stage Stage(string json) => JsonUtility.FromJson<M.Stage>(json);

    [Fact]
    public void A_matched_board_clears_the_stage_and_saves_its_best_stars()
    {
        Engine.Reset();
        // One group holding two stages: stage 5 of wave 1, not yet played, and a wave 2 stage that
        // already holds 2 stars.
        var game = JsonUtility.FromJson<M.Game>("{\"game_groups\":[{\"id\":1,\"games\":[" + Red + ",\"id\":5,\"wave\":1}," + Red + ",\"wave\":2,\"starCount\":2}]}]}");
        M.Game.Instance = game;
        // The selected package and the manager's stage are the first group and its first stage,
        // which is where the clears below apply.
        M.Manager.Instance.SelectedPackage = game.PackList[0];
        var manager = Singleton<JalsaTia.Gummi.Manager.Game>.Instance;
        manager.Stage = game.PackList[0].StageList[0];
        manager.Stars = new GameObject().AddComponent<Stars>();
        new GameObject().AddComponent<AudioSource>().gameObject.AddComponent<JalsaTia.Gummi.Assembly.Game.Root>();
        var gummi = new GameObject().AddComponent<G.Gummi>();
        // The gummy is given a floor to adhere to before the move is completed.
        gummi.gameObject.AddComponent<G.Adhesion>().AdheringFloor = new GameObject().AddComponent<Floor>();

        // Clears the stage with 3 stars, then with 1; the saved best must stay 3.
        foreach (var stars in new[] { 3, 1 })
        {
            gummi.ModelGummi = manager.Stage.GummiList[0];
            manager.Stars.StarCount = stars;
            // The clear is saved, then the result scene is asked of the Gummi bundles, which are not on this machine.
            Record.Exception(() => manager.MoveComplete(gummi));
        }

        Assert.True(game.PackList[0].StageList[0].Cleared);
        // 3 stars from the first stage plus 2 from the second make 5.
        Assert.Equal(5, game.PackList[0].GetTotalStarCount());
        // The best stars are also written to game.json on disk.
        Assert.Contains("\"starCount\":3", File.ReadAllText(Path.Combine(Application.persistentDataPath, "game.json")));
    }

    [Fact]
    public void A_server_pack_with_more_stages_than_its_cached_copy_still_loads_and_keeps_the_cached_clear()
    {
        Engine.Reset();
        M.Manager.Instance.Game = null;
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "game.json"),
            "{\"game_groups\":[{\"id\":0,\"games\":[" + Red + "}]},{\"id\":1,\"games\":[" + Red + ",\"id\":5,\"cleared\":true}]}]}");
        // The server knows group 1 with stages 5 and 6, while the cache has groups 0 and 1, with
        // stage 5 cleared.
        using (new World.Server("{\"game_groups\":[{\"id\":1,\"games\":[" + Red + ",\"id\":5}," + Red + ",\"id\":6}]}]}"))
        {
            M.Game.Load();
            Assert.True(World.Until(() => M.Manager.Instance.Game != null && M.Manager.Instance.Game.Loaded));
        }

        var pack = M.Manager.Instance.Game.PackList[1];
        // Group 1 takes the server's two stages: the first keeps its cached clear and the new one
        // is not cleared.
        Assert.Equal(2, pack.StageList.Count);
        Assert.True(pack.StageList[0].Cleared);
        Assert.False(pack.StageList[1].Cleared);
    }

    [Fact]
    public void An_app_at_1_10_is_shown_the_packs_up_to_its_version_and_not_one_that_needs_2_0()
    {
        Engine.Reset();
        M.Manager.Instance.Game = null;
        // Builds a pack list with one group per given version string, each group holding one Red
        // stage.
        string Packs(params string[] versions) => "{\"game_groups\":[" + string.Join(",", versions.Select(v => "{\"require_version\":\"" + v + "\",\"games\":[" + Red + "}]}")) + "]}";
        // The cached list's first pack is the tutorial; the server sends the others.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "game.json"), Packs("v1.0.0"));
        var packageSet = new GameObject();
        // This inactive object holding a PackageSet is the template that Content is given through
        // goPackageSet below.
        packageSet.SetActive(false);
        packageSet.AddComponent<Animator>().gameObject.AddComponent<JalsaTia.Gummi.Assembly.Package.PackageSet>();
        // The app reports version 1.10.0 through this variable inside the try block, and the
        // finally block clears it.
        System.Environment.SetEnvironmentVariable("STANDIN_VERSION", "1.10.0");
        try
        {
            using (new World.Server(Packs("v1.9.0", "v2.0.0")))
            {
                var content = new GameObject().AddComponent<JalsaTia.Gummi.Assembly.Package.Content>();
                World.Set(content, "goPackageSet", packageSet);
                Assert.True(World.Until(() => content.PackageSets != null));
                // Compared by number, 1.10.0 is above 1.9.0 and below 2.0.0. The expected sets are
                // therefore the cached v1.0.0 pack and v1.9.0, 2 in all.
                Assert.Equal(2, content.PackageSets.Count);
            }
        }
        finally { System.Environment.SetEnvironmentVariable("STANDIN_VERSION", null); }
    }

    [Fact]
    public void A_reload_whose_request_fails_keeps_the_cached_packs_as_they_were()
    {
        Engine.Reset();
        M.Manager.Instance.Game = null;
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "game.json"),
            "{\"game_groups\":[{\"id\":0,\"games\":[" + Red + "}]},{\"id\":1,\"games\":[" + Red + "}]}]}");
        // The first load, while the server is up, leaves groups 0 and 1 in memory.
        using (new World.Server("{\"game_groups\":[{\"id\":1,\"games\":[" + Red + "}]}]}"))
        {
            M.Game.Load();
            Assert.True(World.Until(() => M.Manager.Instance.Game != null && M.Manager.Instance.Game.Loaded));
        }

        // Clearing Game and loading again outside the server scope makes the request fail; the ids
        // must still be 0 and then 1.
        M.Manager.Instance.Game = null;
        M.Game.Load();
        Assert.True(World.Until(() => M.Manager.Instance.Game != null && M.Manager.Instance.Game.Loaded));
        Assert.Equal(new[] { 0, 1 }, M.Manager.Instance.Game.PackList.Select(x => x.Id));
    }

    [Fact]
    public void A_board_is_correct_only_when_every_cell_holds_the_ordered_flavour()
    {
        // Closing Red gives one red gummy at 0,0 with red ordered at 0,0, so the board starts out
        // correct.
        var stage = Stage(Red + "}");
        Assert.True(stage.IsCorrectAll());
        stage.GummiList[0].FlavorCode = "blue";
        Assert.False(stage.IsCorrectAll());
        // The flavour is still blue and the gummy now also sits at y 1, so the cell is still
        // wrong.
        stage.GummiList[0].Y = 1;
        Assert.False(stage.IsCorrectAll());
    }

    [Fact]
    public void Flavours_are_found_by_code_and_an_unknown_code_gives_minus_one()
    {
        var flavors = new M.FlavorList();
        flavors.Load();
        // Known codes give their index in the loaded list; lime is not in it and gives -1.
        Assert.Equal(new[] { 0, 7, 10, -1 }, new[] { "blue", "red", "-", "lime" }.Select(flavors.FindIndex));
    }

    [Fact]
    public void An_outside_link_waits_for_the_parental_gate()
    {
        Engine.Reset();
        var opened = false;
        // OnShow records whether the outside link would open.
        new JalsaTia.Common.ParentalGate.Manager { OnShow = () => opened = true }.Show();
        Engine.Step();
        // After a step the link is still held back, and the scene history lists the gate's scene.
        Assert.False(opened);
        Assert.Contains("+Common_ParentalGate_Legacy", UnityEngine.SceneManagement.SceneManager.History);
    }
}
