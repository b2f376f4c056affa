/*
 * Tests the reception flow, how prescriptions are drawn and mapped to dispensing scenes, dosage
 * form and dose selection, tablet tray filling, and ointment swipe turns. Data is seeded by
 * inserting entities at the front of the default GenericEntityContainerDataStore after destroying
 * the repository singleton that reads them, so the next Create picks up the seeded data. Scene
 * changes are read from SceneManager.History, where "+" marks a load and "-" an unload. Engine.Run
 * advances time so that timelines and transitions can complete between the checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.SolraRio.Data.DataStore.Timeline;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;
using JalsaTia.SolraRio.Domain.Repository;
using JalsaTia.SolraRio.Domain.UseCase;
using JalsaTia.SolraRio.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using Xunit;
using Engine = StandIn.Engine;

[Collection("Engine")]
public class SolraRioTests
{
    /// <summary>
    /// Destroying the singleton first makes the next repository Create read this entity; inserting
    /// at index 0 puts it ahead of any entity seeded by earlier tests.
    /// </summary>
    static void Tablets(int count)
    {
        Factory<TabletPrescriptionRepository>.Destroy();
        var entity = ScriptableObject.CreateInstance<TabletPrescriptionEntity>();
        entity.DrugCount = count;
        GenericEntityContainerDataStore.CreateDefaultInstance().EntityList.Insert(0, entity);
    }

    [Fact]
    public void Reception_hands_the_child_on_to_the_dispensing_scene_of_the_prescribed_form()
    {
        Engine.Reset();
        Factory<PrescriptionRepository>.Destroy();
        Factory<TransitionUseCase>.Destroy();
        Tablets(3);
        Factory<FamilyRepository>.Destroy();
        // Each image list gets the same three entries, and fields left out of the JSON keep their
        // defaults, so the entries differ only in person and gender type.
        foreach (var type in new[] { typeof(PersonHeadImageEntityList), typeof(PersonFaceImageEntityList), typeof(PersonBodyImageEntityList) })
        {
            var family = ScriptableObject.CreateInstance(type);
            JsonUtility.FromJsonOverwrite("{\"list\":[{\"genderType\":1},{\"personType\":1},{\"personType\":1,\"genderType\":1}]}", family);
            GenericEntityContainerDataStore.CreateDefaultInstance().EntityList.Insert(0, family);
        }
        // Gives every reception timeline name, and the prescription timeline, its own
        // PlayableDirector so that the presenter finds one for each timeline it plays.
        var recept = new GameObject().AddComponent<ReceptDataStore>();
        foreach (TimelineName.Recept name in Enum.GetValues(typeof(TimelineName.Recept)))
            recept.TimelineEntityList.Add(new TimelineEntity.Recept { Name = name, PlayableDirector = new GameObject().AddComponent<PlayableDirector>() });
        new GameObject().AddComponent<ReceptPrescriptionDataStore>().TimelineEntityList.Add(new TimelineEntity.ReceptPrescription { Name = TimelineName.ReceptPrescription.Prescription, PlayableDirector = new GameObject().AddComponent<PlayableDirector>() });
        var presenter = new ReceptPresenter.Factory().Create();
        // Tapping each interview balloon as soon as it appears lets reception run through without
        // a view.
        presenter.OnStartInterviewCombinedDrugsObservable().Subscribe(_ => presenter.OnTapButtonCombinedDrugsBalloon());
        presenter.OnStartInterviewAllergyObservable().Subscribe(_ => presenter.OnTapButtonAllergyBalloon());
        presenter.StartScene();
        Engine.Run(0.2f);
        // After 0.2 s reception has loaded the prescription scene.
        Assert.Contains("+Ixdefen_Recept_Prescription", SceneManager.History);
        new ReceptPrescriptionPresenter.Factory().Create().StartScene();
        Engine.Run(0.5f);
        // Allowing the pending transition lets the prescription scene move on to dispensing.
        new TransitionUseCase.Factory().Create().ReadyToToggleScene();
        Engine.Run(0.2f);
        var form = new PrescriptionRepository.Factory().Create().DosageFormType;
        // The most recent dispensing load must be the scene for whichever dosage form was drawn.
        Assert.Equal("+Ixdefen_Dispense" + form, SceneManager.History.Last(x => x.StartsWith("+Ixdefen_D")));
    }

    [Fact]
    public void Four_prescriptions_draw_each_form_once_and_each_names_its_scene_an_unknown_none()
    {
        Factory<PrescriptionRepository>.Destroy();
        var prescription = new PrescriptionRepository.Factory().Create();
        var scene = new GetDispensingSceneUseCase.Factory().Create();
        var seen = new List<string>();
        // Every Rewind draws a new form, and its scene name is the prefix plus the form name; four
        // rewinds give four distinct names.
        for (var i = 0; i < 4; i++)
        {
            prescription.Rewind();
            Assert.Equal("Ixdefen_Dispense" + prescription.DosageFormType, scene.SceneName());
            seen.Add(scene.SceneName());
        }
        Assert.Equal(4, seen.Distinct().Count());
        // Setting the non-public property to 9, which is outside the four forms, makes the scene
        // lookup return null.
        typeof(PrescriptionRepository).GetProperty("dosageFormType", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(prescription, (DosageFormType)9);
        Assert.Null(scene.SceneName());
    }

    [Fact]
    public void A_wrong_form_or_dose_can_be_retried_and_the_right_one_succeeds_once()
    {
        Factory<PrescriptionRepository>.Destroy();
        new PrescriptionRepository.Factory().Create().Rewind();
        var select = new SelectCorrectPrescriptionUseCase.Factory().Create();
        int ok = 0, miss = 0, done = 0;
        // The completion handler counts how many selection streams have finished.
        select.OnSuccessDosageFormSelectionObservable().Subscribe(_ => ok++, () => done++);
        select.OnFailDosageFormSelectionObservable().Subscribe(_ => miss++);
        select.OnSuccessDosageSelectionObservable().Subscribe(_ => ok++, () => done++);
        select.OnFailDosageSelectionObservable().Subscribe(_ => miss++);
        // Adding 1 modulo the number of choices always gives a different value, for example form 3
        // gives form 0.
        var wrongForm = (DosageFormType)(((int)select.DosageFormType + 1) % 4);
        var wrongDose = (DosageType)(((int)select.DosageType + 1) % 3);
        foreach (var form in new[] { wrongForm, wrongForm, select.DosageFormType, select.DosageFormType }) select.SelectDosageFormType(form);
        // Two wrong forms give two misses; the first right form succeeds and completes its stream,
        // so the second right form adds nothing.
        Assert.Equal((1, 2, 1), (ok, miss, done));
        foreach (var dose in new[] { wrongDose, select.DosageType, select.DosageType }) select.SelectDosageType(dose);
        // For the dose, one miss and one success follow, and the repeated right dose again adds
        // nothing, giving 2, 3, 2.
        Assert.Equal((2, 3, 2), (ok, miss, done));
    }

    [Fact]
    public void A_prescribed_tablet_fills_its_slot_another_is_incorrect_and_all_slots_finish_the_tray()
    {
        Tablets(3);
        var prescribed = new TabletPrescriptionRepository.Factory().Create();
        var tray = new PickTabletToTrayUseCase.Factory().Create();
        int incorrect = 0, all = 0;
        var filled = new List<int>();
        // Copying i into x gives each closure its own slot number instead of the loop's final
        // value.
        for (var i = 0; i < 3; i++) { var x = i; tray.OnTrayDrugFilledObservable(i).Subscribe(_ => filled.Add(x)); }
        tray.OnTrayIncorrectDrugFilledObservable().Subscribe(_ => incorrect++);
        tray.OnTrayAllDrugsFilledObservable().Subscribe(_ => all++);
        var types = Enumerable.Range(0, 3).Select(prescribed.GetTabletType).ToList();
        // Three distinct types mean each slot wants a different tablet.
        Assert.Equal(3, types.Distinct().Count());
        // Finishing with nothing dropped fills nothing and counts nothing as incorrect.
        tray.FinishPicking();
        // Picks the first real tablet type, skipping None, that is not in the prescription.
        tray.DropTabletInTray(Enum.GetValues(typeof(TabletType)).Cast<TabletType>().First(t => t != TabletType.None && !types.Contains(t)));
        tray.FinishPicking();
        // Slots fill in drop order, 2 then 0, so filled reads "2,0" and the all-filled event has
        // not yet fired.
        foreach (var i in new[] { 2, 0 }) { tray.DropTabletInTray(types[i]); tray.FinishPicking(); }
        Assert.Equal((1, "2,0", 0), (incorrect, string.Join(",", filled), all));
        // The last empty slot fires the all-filled event once.
        tray.DropTabletInTray(types[1]);
        tray.FinishPicking();
        Assert.Equal((1, "2,0,1", 1), (incorrect, string.Join(",", filled), all));
    }

    [Fact]
    public void Mixing_ointment_asks_for_left_and_right_swipes_in_turn_then_stops()
    {
        var mix = new OintmentMixUseCase.Factory().Create();
        var swipes = new List<OintmentMixingSwipeType>();
        mix.SwipeStateObservable().Subscribe(swipes.Add);
        mix.Prepare();
        // Prepare and the four Mix calls produce five states, alternating Left and Right before
        // ending on None.
        for (var i = 0; i < 4; i++) mix.Mix();
        Assert.Equal(new[] { OintmentMixingSwipeType.Left, OintmentMixingSwipeType.Right, OintmentMixingSwipeType.Left, OintmentMixingSwipeType.Right, OintmentMixingSwipeType.None }, swipes);
        Assert.True(mix.CanMixing);
    }
}
