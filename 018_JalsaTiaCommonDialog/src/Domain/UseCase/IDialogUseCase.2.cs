using System;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Common.Dialog.Domain.Model;
using JalsaTia.Common.Dialog.Domain.Enumerates;

namespace JalsaTia.Common.Dialog.Domain.UseCase
{
    public interface IDialogUseCase : IUseCase
    {
        IDialogModel DialogModel { get; set; }

        /// <summary>
        /// Show and Hide start a transition; Shown and Hidden report that it has finished, so each
        /// pair is called in that order.
        /// </summary>
        void Show();
        void Shown();

        void Hide();
        void Hidden();

        IObservable<VisibilityState> OnChangeVisibilityStateAsObservable();
    }
}
