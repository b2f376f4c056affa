/*
 * Tests the stamp card: the stamp presenter moves pending stamps onto the card, saves the count
 * and opens the reward scene for that count. Reward checks say which counts fall on the first,
 * fifth and tenth stamp of each ten, and one bounds check compares boxes in x and y only.
 */
using System.Linq;
using JalsaTia.Common.Avatar.Data.Entity;
using JalsaTia.Common.Avatar.Domain.Model;
using JalsaTia.Common.Avatar.Domain.Usecase;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Domain.UseCase;
using JalsaTia.Soltadex.Presentation.Presenter;
using JalsaTia.Soltadex.Util;
using UnityEngine;
using Xunit;
using Engine = StandIn.Engine;

[Collection("Engine")]
public class SoltadexTests
{
    // The exam's stamps waiting on the card (TempStampAvatarList); the stamp scene moves them on and opens the reward scene.
    static string Stamp(int stamps)
    {
        // Each call starts with an empty card, so the saved count afterwards equals the number of
        // pending stamps.
        Engine.Reset();
        World.Asset<AvatarPartsListEntity>();
        var store = new AvatarStoreUseCase.Factory().Create(Constants.KeyValueSavePath);
        store.Load(new System.Collections.Generic.Dictionary<string, Sprite>());
        store.SetModelList("StampAvatarList", new System.Collections.Generic.List<AvatarModel>());
        // Pending stamps are blank avatars with no faces, so only their number matters.
        store.SetModelList("TempStampAvatarList", Enumerable.Range(0, stamps).Select(_ => new AvatarModel { Faces = new FaceModel[0] }).ToList());
        store.Save();
        var presenter = new StampPresenter.Factory().Create();
        presenter.Load();
        presenter.FinishStamp();
        Engine.Run(0.1f);
        // The reward scene load is the last entry in the scene history.
        return UnityEngine.SceneManagement.SceneManager.History.Last();
    }

    [Fact]
    public void A_new_stamp_goes_on_the_card_and_opens_the_reward_scene_that_gives_the_first_reward()
    {
        // One stamp gives a count of 1, which opens the first reward scene and counts as a first
        // stamp.
        Assert.Equal("+Soltadex_Stamp_Reward1", Stamp(1));
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.CurrentStampCountSavePath));
        Assert.True(new StampRewardUseCase.Factory().Create().IsFirst(PlayerPrefs.GetInt(Constants.CurrentStampCountSavePath)));
    }

    [Fact]
    public void Each_ten_stamps_share_a_reward_scene()
    {
        // Counts 1 to 10 share scene 1, 11 to 20 scene 2 and 21 to 30 scene 3, so 10, 11 and 30
        // open 1, 2 and 3.
        Assert.Equal(new[] { "+Soltadex_Stamp_Reward1", "+Soltadex_Stamp_Reward2", "+Soltadex_Stamp_Reward3" }, new[] { 10, 11, 30 }.Select(Stamp));
    }

    [Fact]
    public void Rewards_come_at_the_first_fifth_and_tenth_stamp_of_each_ten()
    {
        var reward = new StampRewardUseCase.Factory().Create();
        var counts = new[] { 1, 5, 10, 11, 15, 20, 21, 30, 2, 9, -1 };
        // Counts outside any reward step, here 2, 9 and -1, match none of the three checks.
        Assert.Equal(new[] { 5, 15 }, counts.Where(reward.IsHalf));
        Assert.Equal(new[] { 1, 11, 21 }, counts.Where(reward.IsFirst));
        Assert.Equal(new[] { 10, 20, 30 }, counts.Where(reward.IsLast));
    }

    [Fact]
    public void A_box_includes_another_only_inside_its_x_and_y_edges()
    {
        // The 2 by 2 box spans -1 to 1 in x and y; a unit box at (0.5, 0.5) spans 0 to 1 and fits,
        // even with z at 9.
        var box = new Bounds(Vector3.zero, new Vector3(2, 2, 0));
        Assert.True(box.IncludesBounds2D(new Bounds(new Vector3(0.5f, 0.5f, 9), Vector3.one)));
        // Centred at x 0.6 the unit box reaches 1.1, past the edge; the same holds below at y
        // -0.6.
        Assert.False(box.IncludesBounds2D(new Bounds(new Vector3(0.6f, 0, 0), Vector3.one)));
        Assert.False(box.IncludesBounds2D(new Bounds(new Vector3(0, -0.6f, 0), Vector3.one)));
    }
}
