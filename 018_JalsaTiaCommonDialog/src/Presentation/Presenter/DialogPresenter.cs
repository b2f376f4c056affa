/*
 * Mediates between the dialog views, the dialog use case and routing. Views call the
 * Show/Shown/Hide/Hidden setters and subscribe to the filtered phase streams. Button handlers log
 * a tap event when a pavilion name is set, run the model's callback and close when it returns
 * true. Closing waits for the Hidden phase that the Window sets after its hide animation, then
 * unloads the dialog scene.
 */
using System;
using System.Linq;
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Dialog.Domain.Enumerates;
using JalsaTia.Common.Dialog.Domain.UseCase;
using JalsaTia.Common.Dialog.Utility;
using UniRx;

namespace JalsaTia.Common.Dialog.Presentation.Presenter
{
    public class DialogPresenter : IPresenter
    {
        public const string SCENE_NAME = "Common_Dialog";

        IDialogUseCase DialogUseCase { get; set; }

        RoutingUseCase RoutingUseCase { get; set; }

        public Domain.Model.IDialogModel GetDialogModel()
        {
            return DialogUseCase.DialogModel;
        }

        public void SetDialogModel(Domain.Model.IDialogModel dialogModel)
        {
            DialogUseCase.DialogModel = dialogModel;
        }

        public void Show()
        {
            DialogUseCase.Show();
        }

        public void Shown()
        {
            DialogUseCase.Shown();
        }

        public void Hide()
        {
            DialogUseCase.Hide();
        }

        public void Hidden()
        {
            DialogUseCase.Hidden();
        }

        /// <summary>
        /// Each On…AsObservable filters the shared state stream to one phase. Since the property
        /// replays its current value, a subscriber whose phase is already current fires
        /// immediately.
        /// </summary>
        public IObservable<Unit> OnShowAsObservable()
        {
            return DialogUseCase.OnChangeVisibilityStateAsObservable()
                .Where(x => x == VisibilityState.Show)
                .AsUnitObservable();
        }

        public IObservable<Unit> OnShownAsObservable()
        {
            return DialogUseCase.OnChangeVisibilityStateAsObservable()
                .Where(x => x == VisibilityState.Shown)
                .AsUnitObservable();
        }

        public IObservable<Unit> OnHideAsObservable()
        {
            return DialogUseCase.OnChangeVisibilityStateAsObservable()
                .Where(x => x == VisibilityState.Hide)
                .AsUnitObservable();
        }

        public IObservable<Unit> OnHiddenAsObservable()
        {
            return DialogUseCase.OnChangeVisibilityStateAsObservable()
                .Where(x => x == VisibilityState.Hidden)
                .AsUnitObservable();
        }

        /// <summary>
        /// The close button never runs a model callback; it logs and closes unconditionally.
        /// </summary>
        public void OnTapButtonClose()
        {
            if (!string.IsNullOrEmpty(GetDialogModel().PavilionName))
            {
                Utility.FirebaseAnalytics
                    .GetInstance(GetDialogModel().PavilionName)
                    .LogEventTap(
                        SceneName.Dialog,
                        "button_close",
                        GetDialogModel().TriggerName
                    );
            }

            Close();
        }

        public void OnTapButtonPositive()
        {
            if (!string.IsNullOrEmpty(GetDialogModel().PavilionName))
            {
                Utility.FirebaseAnalytics
                    .GetInstance(GetDialogModel().PavilionName)
                    .LogEventTap(
                        SceneName.Dialog,
                        "button_positive",
                        GetDialogModel().TriggerName
                    );
            }

            // Closes only on true, so a callback returning false leaves the dialog open and in the
            // Shown phase.
            if (GetDialogModel().OnTapButtonPositive())
            {
                Close();
            }
        }

        public void OnTapButtonNegative()
        {
            if (!string.IsNullOrEmpty(GetDialogModel().PavilionName))
            {
                Utility.FirebaseAnalytics
                    .GetInstance(GetDialogModel().PavilionName)
                    .LogEventTap(
                        SceneName.Dialog,
                        "button_negative",
                        GetDialogModel().TriggerName
                    );
            }

            if (GetDialogModel().OnTapButtonNegative())
            {
                Close();
            }
        }

        /// <summary>
        /// Called from the Controller's OnDestroy, so the model's close callback runs whichever way
        /// the dialog went away; a null callback is skipped.
        /// </summary>
        public void OnClose()
        {
            GetDialogModel().OnClose?.Invoke();
        }

        public void Close()
        {
            // Subscribe before Hide: the Window sets Hidden when the hide clip ends, and that
            // single Hidden triggers the unload. If the phase is already Hidden when Close runs,
            // the replayed value unloads at once.
            OnHiddenAsObservable()
                .Take(1)
                .Subscribe(
                    _ => RoutingUseCase.UnloadScene(SCENE_NAME)
                );
            Hide();
        }

        public class Factory : DefaultPresenterFactory<DialogPresenter>
        {
            protected override void Initialize(DialogPresenter instance)
            {
                base.Initialize(instance);
                // Both collaborators are only assigned here, so the presenter has to come from
                // this Factory.
                instance.DialogUseCase = new Domain.UseCase.DialogUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
            }
        }
    }
}
