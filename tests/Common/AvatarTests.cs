/*
 * Puts five sprite parts in the entity container, loads them through the parts use case, and
 * checks two behaviours. First, chained pose, generation and gender filters keep only the matching
 * parts. Second, an avatar assembled from the filtered pool survives a save and load through a
 * store file and resolves to the same sprites by GUID. The parts are loaded before the pool is
 * filtered and before its sprite map is given to the store.
 */
using System.IO;
using System.Linq;
using JalsaTia.Common.Avatar;
using JalsaTia.Common.Avatar.Application.Enumerate;
using JalsaTia.Common.Avatar.Data.Entity;
using JalsaTia.Common.Avatar.Domain.Filter;
using JalsaTia.Common.Avatar.Domain.Model;
using JalsaTia.Common.Avatar.Domain.Usecase;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class AvatarTests
{
    /// <summary>
    /// Each part gets an empty sprite. The tests tell parts apart by GUID and by the sprite objects
    /// held in the pool's sprite map.
    /// </summary>
    static AvatarSpriteEntity Part(string guid, LayerType layer, PoseType pose, GenerationType generation, GenderType gender)
    {
        var part = ScriptableObject.CreateInstance<AvatarSpriteEntity>();
        (part.SpriteGUID, part.Sprite, part.Layer, part.Pose, part.Generation, part.Gender) = (guid, Sprite.Create(null, default, default), layer, pose, generation, gender);
        return part;
    }

    static AvatarPartsUseCase Parts()
    {
        // The "body" part has every field Undefined, yet it passes the FrontFull, Adult and Male
        // filters in the test below. "side", "child" and "female" each differ from that filter in
        // one field and are dropped.
        World.Asset<AvatarPartsListEntity>().List.AddRange(new AvatarPartsEntity[]
        {
            Part("hair", LayerType.Hair, PoseType.FrontFull, GenerationType.Adult, GenderType.Male),
            Part("side", LayerType.Hair, PoseType.SideFull, GenerationType.Adult, GenderType.Male),
            Part("child", LayerType.Body, PoseType.FrontFull, GenerationType.Child, GenderType.Male),
            Part("female", LayerType.Body, PoseType.FrontFull, GenerationType.Adult, GenderType.Female),
            Part("body", LayerType.Body, PoseType.Undefined, GenerationType.Undefined, GenderType.Undefined),
        });
        var parts = new AvatarPartsUseCase.Factory().Create();
        parts.Load();
        return parts;
    }

    static AvatarPartsPoolModel Adult(AvatarPartsUseCase parts) =>
        parts.PartsPool.Filter(new SequenceFilter(new PoseFilter(PoseType.FrontFull), new GenerationFilter(GenerationType.Adult), new GenderFilter(GenderType.Male)));

    [Fact]
    public void The_filters_pick_parts_by_pose_generation_and_gender()
    {
        Assert.Equal(new[] { "hair", "body" }, Adult(Parts()).PartsList.Cast<AvatarSpriteModel>().Select(x => x.Sprite.GUID));
    }

    [Fact]
    public void An_avatar_saves_and_loads_by_sprite_guid()
    {
        var parts = Parts();
        // The store writes to a random file in the temp folder, which is deleted at the end of the
        // test.
        var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        var store = new AvatarStoreUseCase.Factory().Create(path);
        store.Load(parts.PartsPool.SpriteMap);
        store.SetModel("avatar", Adult(parts).Assembly());
        store.Save();
        var loaded = new AvatarStoreUseCase.Factory().Create(path);
        loaded.Load(parts.PartsPool.SpriteMap);
        var avatar = loaded.GetModel("avatar");
        // Assert.Same shows that the loaded avatar holds the exact sprite objects from the map
        // passed to Load, looked up by the saved GUIDs.
        Assert.Same(parts.PartsPool.SpriteMap["hair"], avatar.Hair.Sprite);
        Assert.Same(parts.PartsPool.SpriteMap["body"], avatar.Body.Sprite);
        Assert.Equal((PoseType.FrontFull, GenderType.Male), (avatar.Info.Pose, avatar.Info.Gender));
        File.Delete(path);
    }
}
