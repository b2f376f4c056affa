/*
 * Checks the Norterel soybean game. The screening and centrifugation presenters save their points
 * and the result presenter sums them, and the result band follows that total. A centrifugation
 * round runs through its tutorial and the transition to the result scene, and screening picks its
 * next scene by work type. Result resets the engine each time it is used.
 */
using System.Reflection;
using CAFU.Core.Utility;
using CAFU.Point.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.Transition.Presentation.View.Transition;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Data.DataStore.Timeline;
using JalsaTia.Norterel.Data.Entity;
using JalsaTia.Norterel.Presentation.Presenter;
using JalsaTia.Norterel.Presentation.Presenter.Centrifugation;
using JalsaTia.Norterel.Presentation.Presenter.SoybeanScreening;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityModule.AnimationEventDispatcher;
using Xunit;

[Collection("Engine")]
public class NorterelTests
{
    [Fact]
    public void ScreeningAndCentrifugationScoresMakeTheResultTotal()
    {
        Assert.Equal(30, Result(10, 20).TotalScore());
    }

    /// <summary>
    /// Both points are set and saved first. The result presenter is created last, after both
    /// SavePoint calls, and reads the total from them.
    /// </summary>
    static ResultCentrifugationPresenter Result(int screeningPoint, int centrifugationPoint)
    {
        StandIn.Engine.Reset();
        var screening = new SoybeanScreeningPresenter.Factory().Create();
        screening.SetPoint(screeningPoint);
        screening.SavePoint();
        var centrifugation = new CentrifugationPresenter.Factory().Create();
        centrifugation.SetPoint(centrifugationPoint);
        centrifugation.SavePoint();
        return new ResultCentrifugationPresenter.Factory().Create();
    }

    /// <summary>
    /// Result adds 1 from screening, so the totals are 667, 668 and 2001. The band changes from
    /// Show1 to Show2 between 667 and 668.
    /// </summary>
    [Theory]
    [InlineData(666, TimelineName.ResultCentrifugation.Show1)]
    [InlineData(667, TimelineName.ResultCentrifugation.Show2)]
    [InlineData(2000, TimelineName.ResultCentrifugation.Show3)]
    public void ResultBandFollowsTheTotal(int centrifugationPoint, TimelineName.ResultCentrifugation band)
    {
        var result = Result(1, centrifugationPoint);
        // ShowTimelineName is non-public, so it is called by reflection with no arguments.
        var show = typeof(ResultCentrifugationPresenter).GetMethod("ShowTimelineName", BindingFlags.NonPublic | BindingFlags.Instance);
        Assert.Equal(band, show.Invoke(result, null));
    }

    [Fact]
    public void ACentrifugationRoundAfterItsTutorialLoadsItsResultOnce()
    {
        StandIn.Engine.Reset("Norterel_Centrifugation");
        Factory<TransitionUseCase>.Destroy();
        DalrevelTests.Directors<CentrifugationDataStore, TimelineName.Centrifugation, TimelineEntity.Centrifugation>();
        DalrevelTests.Directors<CentrifugationTutorialDataStore, TimelineName.CentrifugationTutorial, TimelineEntity.CentrifugationTutorial>();
        World.Hold("Common_Transition", typeof(Animator), typeof(GeneralDispatcher), typeof(Controller), typeof(Content));
        new GameObject().AddComponent<JalsaTia.Norterel.Presentation.View.Centrifugation.Controller>();
        StandIn.Engine.Step();
        new CentrifugationTutorialPresenter.Factory().Create().NextScene();
        // One second past StageTime the round is over. The transition's Show clip is then ended by
        // hand, and one more second lets the result scene load, only once, as the exact history
        // shows.
        StandIn.Engine.Run(Constants.Centrifugation.StageTime + 1f);
        World.EndClip(Object.FindObjectOfType<Content>(), "Show");
        StandIn.Engine.Run(1f);
        Assert.Equal(new[] { "+Norterel_Centrifugation_Tutorial", "+Common_Transition", "-Norterel_Centrifugation", "-Norterel_Centrifugation_Tutorial", "+Norterel_ResultCentrifugation" }, SceneManager.History);
    }

    [Fact]
    public void SortingGoesOnToTheChosenWorkAndTellsOnlyTheTrayWrongBeanWentTo()
    {
        var screening = new SoybeanScreeningPresenter.Factory().Create();
        screening.SetWorkType(WorkType.Miso);
        Assert.Equal(SceneName.ExplainMaltCatch, screening.GetNextScene());
        screening.SetWorkType(WorkType.SoyMilk);
        Assert.Equal(SceneName.ExplainCentrifugation, screening.GetNextScene());
        var told = 0;
        // Only the Left tray is watched, so the Right mistake is not counted and the Left one is:
        // told ends at 1.
        screening.OnIncorrectAsObsevable(SoybeanScreeningPosition.Left).Subscribe(_ => told++);
        screening.Incorrect(SoybeanScreeningPosition.Right);
        screening.Incorrect(SoybeanScreeningPosition.Left);
        Assert.Equal(1, told);
    }
}
