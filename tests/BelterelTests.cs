/*
 * Drives the makeup game through its presenter and use cases with data given as JSON, counting
 * what their observables emit. The drag test fills the generic entity container and a timeline
 * store before making the presenter, then tracks make-up and finished signals drag by drag; the
 * other two check the finished signal over a sequence of areas and the lotion gauge around 4000.
 */
using System.Collections.Generic;
using System.Linq;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Data.Entity;
using JalsaTia.Belterel.Data.Entity.Makes;
using JalsaTia.Belterel.Domain.UseCase;
using JalsaTia.Belterel.Domain.UseCase.MakeBox;
using JalsaTia.Belterel.Presentation.Presenter;
using JalsaTia.Belterel.Presentation.Presenter.Component;
using CAFU.Generics.Data.DataStore;
using UniRx;
using UnityEngine;
using Xunit;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;

[Collection("Engine")]
public class BelterelTests
{
    /// <summary>
    /// Makes a ScriptableObject and overwrites its serialized fields from the JSON, so each entity
    /// list is given inline.
    /// </summary>
    static T Asset<T>(string json) where T : ScriptableObject
    {
        var asset = ScriptableObject.CreateInstance<T>();
        JsonUtility.FromJsonOverwrite(json, asset);
        return asset;
    }

    /// <summary>
    /// A drag runs ready, begin, then end; onFace adds the enter-face call in between, and without
    /// it the cosmetic is dropped off the face.
    /// </summary>
    static void Drag(MakePresenter make, MakeType type, System.Enum name, bool onFace)
    {
        make.ReadyDragCosmetics(new MakeBoxModel(type, name, null, null));
        make.BeginDragCosmetics();
        if (onFace) make.InsideAvatarFace();
        make.EndDragCosmetics();
    }

    [Fact]
    public void Cosmetics_dropped_on_the_face_make_the_avatar_up_and_two_areas_finish_the_step()
    {
        StandIn.Engine.Reset();
        // Six entries keyed 0 to 5 with empty values, for example {"key":0,"value":{}}, shared by
        // the avatar and friend pair lists.
        var everyone = "{\"list\":[" + string.Join(",", Enumerable.Range(0, 6).Select(x => "{\"key\":" + x + ",\"value\":{}}")) + "]}";
        var container = GenericEntityContainerDataStore.CreateDefaultInstance().EntityList;
        container.Clear();
        container.AddRange(new ScriptableObject[] {
            Asset<AvatarPairEntityList>(everyone),
            Asset<MakeCheeksEntityList>("{\"list\":[{\"cheeksName\":1}]}"),
            Asset<MakeLipsEntityList>("{\"list\":[{\"lipsName\":2}]}"),
            Asset<FriendPairEntityList>(everyone) });
        var store = new GameObject().AddComponent<JalsaTia.Belterel.Data.DataStore.TimelineDataStore.Make>();
        // One timeline per TimelineName.Make value, each with its own PlayableDirector.
        foreach (TimelineName.Make name in System.Enum.GetValues(typeof(TimelineName.Make)))
            store.TimelineEntityList.Add(new TimelineEntity.Make { Name = name, PlayableDirector = new GameObject().AddComponent<UnityEngine.Playables.PlayableDirector>() });
        var make = new MakePresenter.Factory().Create();
        int finished = 0, madeUp = 0;
        make.OnFinishedMakeAsObservable().Subscribe(_ => finished++);
        make.AvatarUseCase.OnMakeUpAsObservable().Subscribe(_ => madeUp++);
        make.StartScene();
        Drag(make, MakeType.Lips, LipsName.Type_02, false);
        Drag(make, MakeType.Cheeks, CheeksName.Type_01, true);
        // Lips off the face count nothing; cheeks on the face make up once but are one area, so
        // nothing finishes yet.
        Assert.Equal((1, 0), (madeUp, finished));
        Drag(make, MakeType.Lips, LipsName.Type_02, true);
        // Lips on the face add a second area, so make-up reaches 2 and finished fires once.
        Assert.Equal((2, 1), (madeUp, finished));
    }

    [Fact]
    public void The_finished_signal_fires_once_when_exactly_two_areas_are_done()
    {
        var status = new MakeStatusUseCase.Factory().Create();
        var fired = new List<int>();
        var i = 0;
        status.OnFinishedMakeAsObservable().Subscribe(_ => fired.Add(i));
        foreach (var area in new[] { MakeType.Eyes, MakeType.Eyes, MakeType.Lips, MakeType.Lips, MakeType.Cheeks, MakeType.Eyeblows })
        {
            i++;
            status.Maked(area);
        }
        // i counts calls from 1: Eyes alone is one area, Lips on call 3 makes two, the repeated
        // Lips on call 4 still leaves two, and Cheeks on call 5 makes three, so only calls 3 and 4
        // fire.
        Assert.Equal(new[] { 3, 4 }, fired);
    }

    [Fact]
    public void Lotion_gauge_adds_up_and_past_4000_empties_and_tells_it_is_filled()
    {
        StandIn.Engine.Reset();
        var lotion = new LotionUseCase.Factory().Create();
        float level = -1; var filled = 0;
        lotion.OnChangedApplyGaugeAsObservable().Subscribe(x => level = x);
        lotion.OnFilledApplyGaugeAsObservable().Subscribe(_ => filled++);
        lotion.IncreaseApplyGauge(1000f);
        lotion.IncreaseApplyGauge(3000f);
        StandIn.Engine.Step();
        Assert.Equal((1f, 0), (level, filled));
        lotion.IncreaseApplyGauge(1f);
        StandIn.Engine.Step();
        // 1000 plus 3000 reach 4000, expected as a full gauge of 1 with no fill yet; one more unit
        // passes 4000, so the gauge empties to 0 and filled fires once.
        Assert.Equal((0f, 1), (level, filled));
    }
}
