/*
 * Lets any IDialogControllablePresenter open, close or query the shared dialog scene. The
 * convenience OpenDialog overloads fill in default labels and funnel into one that builds a
 * DialogModel. The last overload loads the dialog scene additively, waits for its controller to
 * wake, hands the model to the dialog presenter and starts the show phase. Closing goes through
 * the dialog's own presenter, so the hide animation plays before the scene unloads.
 */
using System;
using JalsaTia.Common.Dialog.Domain.Model;
using JalsaTia.Common.Dialog.Presentation.View.Dialog;
using UniRx;
using ViewExtension = JalsaTia.Common.Dialog.Presentation.View.Dialog.ViewExtension;
using Controller = JalsaTia.Common.Dialog.Presentation.View.Dialog.Controller;

namespace JalsaTia.Common.Dialog.Presentation.Presenter
{
    public static class DialogLoadablePresenterExtension
    {
        /// <summary>
        /// Default labels: a positive and a negative one for two-button dialogs, and a
        /// single-button positive label used when there is no negative button.
        /// </summary>
        const string DEFAULT_BUTTON_POSITIVE_LABEL = "はい";
        const string DEFAULT_BUTTON_POSITIVE_LABEL_SINGLE = "とじる";
        const string DEFAULT_BUTTON_NEGATIVE_LABEL = "いいえ";

        public static void OpenDialog(
            this IDialogControllablePresenter presenter,
            string title,
            string body,
            Func<bool> onTapButtonPositive,
            Action onClose = null,
            bool shouldRemoveButtonClose = false,
            string pavilionName = "",
            string triggerName = ""
        )
        {
            // Single-button form: the empty negative label makes HasButtonNegative false, so the
            // view removes that button and the null negative callback goes with it.
            OpenDialog(
                presenter,
                title,
                body,
                DEFAULT_BUTTON_POSITIVE_LABEL_SINGLE,
                string.Empty,
                onTapButtonPositive,
                null,
                onClose,
                shouldRemoveButtonClose,
                pavilionName,
                triggerName
            );
        }

        public static void OpenDialog(
            this IDialogControllablePresenter presenter,
            string title,
            string body,
            string buttonPositive,
            Func<bool> onTapButtonPositive,
            Action onClose = null,
            bool shouldRemoveButtonClose = false,
            string pavilionName = "",
            string triggerName = ""
        )
        {
            // Same as the single-button form, but with a caller-chosen positive label.
            OpenDialog(
                presenter,
                title,
                body,
                buttonPositive,
                string.Empty,
                onTapButtonPositive,
                null,
                onClose,
                shouldRemoveButtonClose,
                pavilionName,
                triggerName
            );
        }

        public static void OpenDialog(
            this IDialogControllablePresenter presenter,
            string title,
            string body,
            Func<bool> onTapButtonPositive,
            Func<bool> onTapButtonNegative,
            Action onClose = null,
            bool shouldRemoveButtonClose = false,
            string pavilionName = "",
            string triggerName = ""
        )
        {
            // Two-button form with the default positive and negative labels.
            OpenDialog(
                presenter,
                title,
                body,
                DEFAULT_BUTTON_POSITIVE_LABEL,
                DEFAULT_BUTTON_NEGATIVE_LABEL,
                onTapButtonPositive,
                onTapButtonNegative,
                onClose,
                shouldRemoveButtonClose,
                pavilionName,
                triggerName
            );
        }

        public static void OpenDialog(
            this IDialogControllablePresenter presenter,
            string title,
            string body,
            string buttonPositive,
            string buttonNegative,
            Func<bool> onTapButtonPositive,
            Func<bool> onTapButtonNegative,
            Action onClose,
            bool shouldRemoveButtonClose = false,
            string pavilionName = "",
            string triggerName = ""
        )
        {
            OpenDialog(presenter, new DialogModel(
                title,
                body,
                buttonPositive,
                buttonNegative,
                onTapButtonPositive,
                onTapButtonNegative,
                onClose,
                shouldRemoveButtonClose,
                pavilionName,
                triggerName
            ));
        }

        public static void OpenDialog(this IDialogControllablePresenter presenter, IDialogModel dialogModel)
        {
            // This scene name must equal DialogPresenter.SCENE_NAME, since Close unloads by that
            // constant.
            presenter.RoutingUseCase.LoadSceneAsObservable("Common_Dialog", UnityEngine.SceneManagement.LoadSceneMode.Additive)
                .Select(x => x.Controller as Controller)
                .SelectMany(x => x.OnAwakeAsObservable())
                .Select(x => x?.GetPresenter())
                .Subscribe(x =>
                {
                    // The model must be set before the views read it in their Start. Show then
                    // starts the Window and BlockingMask animations, because they subscribe in
                    // Start and receive the replayed Show state.
                    x.SetDialogModel(dialogModel);
                    x.Show();
                });
        }

        public static void CloseDialog(this IDialogControllablePresenter presenter)
        {
            // Looks for a dialog Controller among loaded objects; with no dialog open it returns
            // without doing anything.
            var dialogController = UnityEngine.Object.FindObjectOfType<Controller>();

            if (dialogController == null)
            {
                return;
            }

            // Close plays the hide animation and unloads the scene once Hidden is reached, rather
            // than unloading straight away.
            dialogController.GetPresenter().Close();
        }

        public static bool HasDialogShown(this IDialogControllablePresenter presenter)
        {
            // Asks routing whether the dialog scene is loaded; it does not consult the visibility
            // phase.
            return presenter.RoutingUseCase.HasLoaded("Common_Dialog");
        }
    }
}
