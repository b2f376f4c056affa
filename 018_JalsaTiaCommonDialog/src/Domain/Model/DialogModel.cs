/*
 * Holds everything one dialog needs: texts, button labels, tap callbacks, the close callback and
 * analytics tags, all fixed at construction. Views read it to fill or remove widgets, and the
 * presenter calls its callbacks.
 */
using System;
using CAFU.Core.Domain.Model;
using JalsaTia.Common.Dialog.Domain.Enumerates;
using UniRx;
using UnityEngine;

namespace JalsaTia.Common.Dialog.Domain.Model
{
    public class DialogModel : IDialogModel
    {
        public DialogModel(
            string title,
            string body,
            string buttonPositive,
            string buttonNegative,
            Func<bool> onTapButtonPositive,
            Func<bool> onTapButtonNegative,
            Action onClose,
            bool shouldRemoveButtonClose,
            string pavilionName,
            string triggerName
        )
        {
            Title = title;
            Body = body;
            ButtonPositive = buttonPositive;
            ButtonNegative = buttonNegative;
            OnTapButtonPositive = onTapButtonPositive;
            OnTapButtonNegative = onTapButtonNegative;
            OnClose = onClose;
            ShouldRemoveButtonClose = shouldRemoveButtonClose;
            PavilionName = pavilionName;
            TriggerName = triggerName;
        }

        public string Title { get; }

        public string Body { get; }

        public string ButtonPositive { get; }

        public string ButtonNegative { get; }

        /// <summary>
        /// The return value decides closing: the presenter closes the dialog only when this returns
        /// true, so false keeps it open.
        /// </summary>
        public Func<bool> OnTapButtonPositive { get; }

        public Func<bool> OnTapButtonNegative { get; }

        public Action OnClose { get; }

        public bool ShouldRemoveButtonClose { get; }

        public string PavilionName { get; }

        public string TriggerName { get; }

        /// <summary>
        /// False for null or empty; the single-button overloads pass string.Empty, so the Dialog
        /// view then destroys the negative button.
        /// </summary>
        public bool HasButtonNegative => !string.IsNullOrEmpty(ButtonNegative);
    }
}
