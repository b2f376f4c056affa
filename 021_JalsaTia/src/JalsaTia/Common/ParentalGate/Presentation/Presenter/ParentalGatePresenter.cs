/*
 * Mediates between the parental gate views and the use case: most public methods forward straight
 * to the use case, and the single visibility stream is split into four per-stage observables.
 * Closing happens in two phases. Close subscribes once to Hidden and then requests Hide, so the
 * scene is unloaded only after the hide animation reports Hidden. The nested Factory sets both use
 * cases before calling Initialize. Initialize wires unlock success to Unlock plus Close, and it
 * logs show and result analytics whenever the gate model has a non-empty pavilion name.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.ParentalGate.Domain.Enumerates;
using JalsaTia.Common.ParentalGate.Domain.Enumerates.UseCase;
using JalsaTia.Common.ParentalGate.Domain.Model;
using UniRx;

namespace JalsaTia.Common.ParentalGate.Presentation.Presenter
{
    public class ParentalGatePresenter : IPresenter
    {
        /// <summary>
        /// Scene name passed to the routing use case when Close unloads the gate.
        /// </summary>
        public const string SCENE_NAME = "Common_ParentalGate";
        
        private IParentelGateUseCase ParentelGateUseCase { get; set; }
        private IRoutingUseCase RoutingUseCase { get; set; }

        /// <summary>
        /// Set this before the gate is shown or closed. The close button handler and the Shown and
        /// unlock analytics read properties of the returned model directly, while OnClose tolerates
        /// a null model.
        /// </summary>
        public void SetParentalGateModel(IParentalGateModel parentalGateModel)
        {
            ParentelGateUseCase.SetParentalGateModel(parentalGateModel);
        }
        
        /// <summary>
        /// Dependencies are assigned by Factory rather than here, so a presenter built with this
        /// constructor alone has no use cases.
        /// </summary>
        public ParentalGatePresenter()
        {
        }

        public System.Collections.Generic.List<IStarModel> GetStarModelList()
        {
            return ParentelGateUseCase.GetStarModelList();
        }

        public System.Collections.Generic.List<IStarStateModel> GetStarStateModelList()
        {
            return ParentelGateUseCase.GetStarStateModelList();
        }
        
        public ITargetColorModel GetTargetColorModel()
        {
            return ParentelGateUseCase.GetTargetColorModel();
        }

        public void TapStar(StarType starType)
        {
            ParentelGateUseCase.TapStar(starType);
        }

        public void Show()
        {
            ParentelGateUseCase.Show();
        }

        public void Shown()
        {
            ParentelGateUseCase.Shown();
        }

        public void Hide()
        {
            ParentelGateUseCase.Hide();
        }

        public void Hidden()
        {
            ParentelGateUseCase.Hidden();
        }

        /// <summary>
        /// When a pavilion name is set, logs a close tap tagged with the trigger name. It then
        /// starts the same hide-and-unload sequence as Close, so an empty pavilion name skips only
        /// the logging.
        /// </summary>
        public void OnTapButtonClose()
        {
            if (!string.IsNullOrEmpty(ParentelGateUseCase.GetParentalGateModel().PavilionName))
            {
                Utility.FirebaseAnalytics.GetInstance(ParentelGateUseCase.GetParentalGateModel().PavilionName)
                         .LogEventTap(
                             SceneName.ParentalGate,
                             "button_close",
                             ParentelGateUseCase.GetParentalGateModel().TriggerName);
            }
            Close();
        } 

        /// <summary>
        /// Each of these four methods filters the one visibility stream down to a single stage and
        /// drops the value. For example, a Hide followed by Hidden fires OnHideAsObservable once
        /// and then OnHiddenAsObservable once.
        /// </summary>
        public IObservable<Unit> OnShowAsObservable()
        {
            return ParentelGateUseCase.OnChangeVisibilityStateAsObservable()
                                 .Where(x => x == VisibilityState.Show)
                                 .AsUnitObservable();
        }

        public IObservable<Unit> OnShownAsObservable()
        {
            return ParentelGateUseCase.OnChangeVisibilityStateAsObservable()
                                 .Where(x => x == VisibilityState.Shown)
                                 .AsUnitObservable();
        }

        public IObservable<Unit> OnHideAsObservable()
        {
            return ParentelGateUseCase.OnChangeVisibilityStateAsObservable()
                                 .Where(x => x == VisibilityState.Hide)
                                 .AsUnitObservable();
        }

        public IObservable<Unit> OnHiddenAsObservable()
        {
            return ParentelGateUseCase.OnChangeVisibilityStateAsObservable()
                                 .Where(x => x == VisibilityState.Hidden)
                                 .AsUnitObservable();
        }

        public IObservable<Unit> OnUnlockSucceedAsObservable()
        {
            return ParentelGateUseCase.OnUnlockSucceedAsObservable();
        }

        public IObservable<Unit> OnUnlockFailureAsObservable()
        {
            return ParentelGateUseCase.OnUnlockFailureAsObservable();
        }

        /// <summary>
        /// Runs the caller's close callback. The null-conditional calls make this a no-op when no
        /// model or no callback is set. The Controller view calls it from OnDestroy.
        /// </summary>
        public void OnClose()
        {
            ParentelGateUseCase.GetParentalGateModel()?.OnClose?.Invoke();
        }

        public void Close()
        {
            // Subscribing before Hide makes sure the listener is in place before the hide sequence
            // reaches Hidden. Take(1) unloads the scene on the first Hidden and then ends this
            // subscription.
            OnHiddenAsObservable()
                .Take(1)
                .Subscribe(_ => { RoutingUseCase.UnloadScene(SCENE_NAME); });
            // Starts the hide stage. The ParentalGate view plays its hide clip and, when that clip
            // ends, calls Hidden, which completes the subscription above.
            Hide();
        }

        /// <summary>
        /// Called by Factory only after both use cases are assigned, since every subscription below
        /// goes through the use case.
        /// </summary>
        private void Initialize()
        {
            // On success, the use case's Unlock runs first and Close then begins the
            // hide-and-unload sequence.
            OnUnlockSucceedAsObservable()
                .Subscribe(_ =>
                {
                    ParentelGateUseCase.Unlock();
                    Close();
                });

            // Show analytics fire when the show animation has finished (Shown), not when it
            // starts. The Where re-reads the model on each event, so a model set after Initialize
            // still decides whether anything is logged.
            OnShownAsObservable()
                .Where(_ => !string.IsNullOrEmpty(ParentelGateUseCase.GetParentalGateModel().PavilionName))
                .Subscribe(_ => 
                               Utility.FirebaseAnalytics
                                      .GetInstance(ParentelGateUseCase.GetParentalGateModel().PavilionName)
                                      .LogEventShow(
                                          SceneName.ParentalGate,
                                          ParentelGateUseCase.GetParentalGateModel().TriggerName));

            // Result analytics: this subscription logs true on success and the failure
            // subscription below logs false, both tagged with the trigger name.
            OnUnlockSucceedAsObservable()
                .Where(_ => !string.IsNullOrEmpty(ParentelGateUseCase.GetParentalGateModel().PavilionName))
                .Subscribe(_ => 
                               Utility.FirebaseAnalytics
                                      .GetInstance(ParentelGateUseCase.GetParentalGateModel().PavilionName)
                                      .LogEventResult(
                                          SceneName.ParentalGate,
                                          true,
                                          ParentelGateUseCase.GetParentalGateModel().TriggerName));

            OnUnlockFailureAsObservable()
                .Where(_ => !string.IsNullOrEmpty(ParentelGateUseCase.GetParentalGateModel().PavilionName))
                .Subscribe(_ =>
                               Utility.FirebaseAnalytics
                                      .GetInstance(ParentelGateUseCase.GetParentalGateModel().PavilionName)
                                      .LogEventResult(
                                          SceneName.ParentalGate,
                                          false,
                                          ParentelGateUseCase.GetParentalGateModel().TriggerName));
        }

        /// <summary>
        /// Creates a presenter, gives it fresh use case instances from their factories, then runs
        /// Initialize. Keep this order: Initialize subscribes through ParentelGateUseCase and would
        /// fail on an unassigned one.
        /// </summary>
        public class Factory : DefaultPresenterFactory<ParentalGatePresenter>
        {
            protected override void Initialize(ParentalGatePresenter instance)
            {
                base.Initialize(instance);
                instance.ParentelGateUseCase = new ParentelGateUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.Initialize();
            }
        }
    }
}

namespace JalsaTia.Common.ParentalGate.Presentation.Presenter.Scene.ParentalGate { }
