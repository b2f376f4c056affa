/*
 * Contract the presenter uses to hold the dialog model, step the visibility phase and observe its
 * changes.
 */
using System;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Common.Dialog.Domain.Model;

namespace JalsaTia.Common.Dialog.Domain.UseCase
{
    public interface IDialogUseCase : IUseCase
    {
        IDialogModel DialogModel { get; set; }

        void Show();

        void Shown();

        void Hide();

        void Hidden();

        IObservable<Enumerates.VisibilityState> OnChangeVisibilityStateAsObservable();
    }
}
