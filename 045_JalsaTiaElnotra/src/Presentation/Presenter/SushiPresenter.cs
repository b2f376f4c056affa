/*
 * Presenter for the sushi game scene that passes each view request to one of several use cases and
 * returns their values or event streams unchanged. The nested Factory creates every use case when
 * the presenter is built, so the forwarding methods depend on that Initialize call having run
 * first. Most methods call a single use case. DeterminateCustomerModelDictionary, SetScore and
 * DeliverOrderSushi read data from one use case and pass it to another, which is how orderable
 * sushi, customers and score are linked. Result and Menu are reached through the transition use
 * case, while the tutorial is loaded additively and watched through the routing use case.
 */
using CAFU.Core.ConstantVariable;
using CAFU.Core.Extension;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.Utility;
using static JalsaTia.Elnotra.Data.Entity.TimelineEntity;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Domain.Model;
using JalsaTia.Elnotra.Domain.UseCase;
using JalsaTia.Elnotra.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using TimelineName = JalsaTia.Elnotra.Domain.Enumerates.TimelineName.Sushi;

namespace JalsaTia.Elnotra.Presentation.Presenter
{
    /// <summary>
    /// The three public use case properties have private setters, so only this class and its nested
    /// Factory can assign them.
    /// </summary>
    public class SushiPresenter : ITimelinePresenter<TimelineName, Sushi>, IMusicPresenter<MusicName>, IDialogControllablePresenter
    {
        public ITimelineUseCase<TimelineName, Sushi> TimelineUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }
        /// <summary>
        /// These six use cases have no public accessors and are reached only through this
        /// presenter's methods.
        /// </summary>
        TransitionUseCase TransitionUseCase { get; set; }
        TimerUseCase TimerUseCase { get; set; }
        FishingUseCase FishingUseCase { get; set; }
        CustomerUseCase CustomerUseCase { get; set; }
        SushiUseCase SushiUseCase { get; set; }
        ScoreUseCase ScoreUseCase { get; set; }

        /// <summary>
        /// Runs base initialization first, then assigns all nine use case properties. Nothing else
        /// in the class sets them, so they stay null until Initialize has run.
        /// </summary>
        public class Factory : DefaultPresenterFactory<SushiPresenter>
        {
            protected override void Initialize(SushiPresenter instance)
            {
                base.Initialize(instance);

                instance.TimelineUseCase = new TimelineUseCase<TimelineName, Sushi>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.TimerUseCase = new TimerUseCase.Factory().Create();
                instance.FishingUseCase = new FishingUseCase.Factory().Create();
                instance.CustomerUseCase = new CustomerUseCase.Factory().Create();
                instance.SushiUseCase = new SushiUseCase.Factory().Create();
                instance.ScoreUseCase = new ScoreUseCase.Factory().Create();
            }
        }

        public void TransitionToResultScene()
        {
            TransitionUseCase.Transition(SceneName.Result.GetFullQualifiedSceneName());
        }

        public void TransitionToMenuScene()
        {
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        public void ShowSushiTutorialScene()
        {
            // Additive mode loads the tutorial on top of the running sushi scene instead of
            // replacing it. LoadedAdditiveScene and OnUnloadSushiTutorialSceneAsObservable use the
            // same full scene name.
            RoutingUseCase.LoadScene(SceneName.Sushi_Tutorial.GetFullQualifiedSceneName(), UnityEngine.SceneManagement.LoadSceneMode.Additive);
        }

        public void DeterminateCustomerModelDictionary()
        {
            // Passes the orderable sushi type list, as the sushi use case reports it at call time,
            // to the customer use case. The two use cases only exchange data through presenter
            // calls like this one.
            CustomerUseCase.DeterminateCustomerModelDictionary(SushiUseCase.GetOrderableSushiTypeList());
        }

        public void StartGame()
        {
            // The Pop dummy deliver sushi model is set before the timer starts, so it already
            // exists when timing begins.
            SushiUseCase.DeterminateDeliverDummySushiModel(SushiType.Pop);
            TimerUseCase.Start();
        }

        public void PauseGame()
        {
            // Pause and Resume act only on the timer use case. GetPauseGameState reads the
            // resulting state back from that same use case.
            TimerUseCase.Pause();
        }

        public void ResumeGame()
        {
            TimerUseCase.Resume();
        }

        public void SetScore()
        {
            // Copies the current score into the score use case as an int value at the moment of
            // the call. Later increments are not carried over until SetScore runs again.
            ScoreUseCase.SetScoreModel(SushiUseCase.GetCurrentScore());
        }

        public int GetScore()
        {
            return SushiUseCase.GetCurrentScore();
        }

        public List<ICustomerModel> GetCustomerModelList()
        {
            return CustomerUseCase.GetCustomerModelList();
        }

        public List<ITargetFishModel> GetTargetFishModelList()
        {
            return FishingUseCase.GetTargetFishModelList();
        }

        public List<ISushiModel> GetToppingSushiModelList()
        {
            return SushiUseCase.GetToppingSushiModelList();
        }

        public List<IMakeSushiModel> GetMakeSushiModelList()
        {
            return SushiUseCase.GetMakeSushiModelList();
        }

        public void DeterminateSushiModelList(List<ITargetFishModel> targetFishModelList)
        {
            // Only the FishType of each target fish is passed on. An empty list yields an empty
            // type list, and a null list makes Select throw ArgumentNullException.
            SushiUseCase.DeterminateSushiModelList(targetFishModelList.Select(x => x.FishType).ToList());
        }

        public void RemoveDeliverSushiModel(DeliverSushiModel deliverSushiModel)
        {
            SushiUseCase.RemoveDeliverSushiModel(deliverSushiModel);
        }

        public void IncrementScore()
        {
            SushiUseCase.IncrementScore();
        }

        public void SetDropDeliverSushi(bool within)
        {
            SushiUseCase.SetDropDeliverSushi(within);
        }

        public void PutOnDeliverSushi(bool put)
        {
            SushiUseCase.PutOnDeliverSushi(put);
        }

        /// <summary>
        /// The drop make-sushi index is kept by the sushi use case. GetDropMakeSushiIndex and
        /// RemoveDropMakeSushiIndex act on the same stored state.
        /// </summary>
        public void AddDropMakeSushiIndex(int index)
        {
            SushiUseCase.AddDropMakeSushiIndex(index);
        }

        public bool GetPutOnDeliverSushi()
        {
            return SushiUseCase.GetPutOnDeliverSushi();
        }

        public void DroppedToppingSushi(ISushiModel sushiModel, int index)
        {
            SushiUseCase.DroppedToppingSushi(sushiModel, index);
        }

        public bool GetDropDeliverSushi()
        {
            return SushiUseCase.GetDropDeliverSushi();
        }

        public bool LockedScore()
        {
            return ScoreUseCase.LockedScore();
        }

        public void DroppedMakeSushi(float positionX, ISushiModel sushiModel)
        {
            SushiUseCase.DroppedMakeSushi(positionX, sushiModel);
        }

        public void InitializeMakeSushi(int index)
        {
            SushiUseCase.InitializeMakeSushi(index);
        }

        public void ReorderSushi(CustomerType customerType)
        {
            CustomerUseCase.ReorderSushi(customerType);
        }

        public int GetDropMakeSushiIndex()
        {
            return SushiUseCase.GetDropMakeSushiIndex();
        }

        public void RemoveDropMakeSushiIndex(int index)
        {
            SushiUseCase.RemoveDropMakeSushiIndex(index);
        }

        public void DeliverOrderSushi()
        {
            // Builds the ordered sushi types from the customer models in list order. For example,
            // two customers who both ordered Pop produce the list [Pop, Pop]. That list is handed
            // to the sushi use case for delivery.
            SushiUseCase.DeliverOrderSushi(CustomerUseCase.GetCustomerModelList().Select(x => x.OrderSushiModel.SushiType).ToList());
        }

        public void OnPointerDownButtonPager(IButtonView view, PagerType pagerType)
        {
            // The view argument is not used; only the pager type reaches the sushi use case.
            SushiUseCase.TappedPagerButton(pagerType);
        }

        public void OnTriggerEnterDeliverSushi(int customerIndex, ISushiModel deliverSushiModel)
        {
            // Both the customer index and the delivered sushi model are forwarded, so the customer
            // use case knows which customer received which sushi.
            CustomerUseCase.OnTriggerEnterDeliverSushi(customerIndex, deliverSushiModel);
        }

        public bool GetPauseGameState()
        {
            return TimerUseCase.GetPauseState();
        }

        public bool LoadedAdditiveScene()
        {
            // Asks the routing use case whether the tutorial is loaded, using the same full name
            // that ShowSushiTutorialScene loads.
            return RoutingUseCase.HasLoaded(SceneName.Sushi_Tutorial.GetFullQualifiedSceneName());
        }

        public ISushiNameModel GetSushiNameModel(SushiType sushiType)
        {
            return SushiUseCase.GetSushiNameModel(sushiType);
        }

        public IObservable<UniRx.Unit> OnUnloadSushiTutorialSceneAsObservable()
        {
            // AsUnitObservable drops whatever value the routing stream emits and keeps only the
            // moment of the unload.
            return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Sushi_Tutorial.GetFullQualifiedSceneName()).AsUnitObservable();
        }

        public IObservable<float> OnChangedTimerScaleAsObservable()
        {
            return TimerUseCase.OnChangedTimerScaleAsObservable();
        }

        public IObservable<UniRx.Unit> OnEndHalfTimeLimitAsObservable()
        {
            return TimerUseCase.OnEndHalfTimeLimitAsObservable();
        }

        public IObservable<UniRx.Unit> OnEndTimeLimitAsObservable()
        {
            return TimerUseCase.OnEndTimeLimitAsObservable();
        }

        public IObservable<DeliverSushiModel> OnAddedDeliverSushiModel()
        {
            return SushiUseCase.OnAddedDeliverSushiModel();
        }

        public IObservable<UniRx.Unit> OnEatSushiAsObservable(int customerIndex)
        {
            return CustomerUseCase.OnEatSushiAsObservable(customerIndex);
        }

        /// <summary>
        /// This stream is selected by a hash code, whereas OnEatSushiAsObservable is selected by a
        /// customer index.
        /// </summary>
        public IObservable<UniRx.Unit> OnEatenAsObservable(int hashCode)
        {
            return CustomerUseCase.OnEatenAsObservable(hashCode);
        }

        public IObservable<IScoreModel> OnIncrementScoreAsObservable()
        {
            return SushiUseCase.OnIncrementScoreAsObservable();
        }

        public IObservable<IMakeSushiModel> OnChangedMakeSushiModel(int index)
        {
            return SushiUseCase.OnChangedMakeSushiModel(index);
        }

        public IObservable<UniRx.Unit> OnTappedPagerButtonAsObservable(PagerType pagerType)
        {
            return SushiUseCase.OnTappedPagerButtonAsObservable(pagerType);
        }

        public IObservable<bool> OnDisabledPagerButtonAsObservable(PagerType pagerType)
        {
            return SushiUseCase.OnEnabledPagerButtonAsObservable(pagerType);
        }

        public IObservable<UniRx.Unit> OnUnloadCommonDialogSceneAsObservable()
        {
            // The dialog scene is watched by its plain name string, not through
            // GetFullQualifiedSceneName as the tutorial streams are.
            return RoutingUseCase.OnUnloadSceneAsObservable("Common_Dialog").AsUnitObservable();
        }
    }
}
