/*
 * Read-only contract for a dialog's content and callbacks, shared by the presenter, its use case
 * and the views.
 */
using System;
using CAFU.Core.Domain.Model;

namespace JalsaTia.Common.Dialog.Domain.Model
{
    public interface IDialogModel : IModel
    {
        string Title { get; }

        string Body { get; }

        string ButtonPositive { get; }

        string ButtonNegative { get; }

        Func<bool> OnTapButtonPositive { get; }

        Func<bool> OnTapButtonNegative { get; }

        Action OnClose { get; }

        /// <summary>
        /// When true, the Dialog view destroys the close button at start.
        /// </summary>
        bool ShouldRemoveButtonClose { get; }

        string PavilionName { get; }

        string TriggerName { get; }

        bool HasButtonNegative { get; }
    }
}
