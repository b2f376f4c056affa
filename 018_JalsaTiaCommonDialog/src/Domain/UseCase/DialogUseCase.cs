/*
 * Keeps the current dialog model and drives the visibility phase. Each of the four phase methods
 * sets the reactive state, and OnChangeVisibilityStateAsObservable streams the changes to the
 * presenter.
 */
using System;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Common.Dialog.Domain.Model;
using UniRx;

namespace JalsaTia.Common.Dialog.Domain.UseCase
{
    public class DialogUseCase : IDialogUseCase
    {
        public IDialogModel DialogModel { get; set; }

        IVisibilityStateModel VisibilityStateModel { get; set; }

        public void Show()
        {
            // Setting a value equal to the current one raises no notification, as ReactiveProperty
            // skips repeats.
            VisibilityStateModel.VisibilityState.Value = Enumerates.VisibilityState.Show;
        }

        public void Shown()
        {
            VisibilityStateModel.VisibilityState.Value = Enumerates.VisibilityState.Shown;
        }

        public void Hide()
        {
            VisibilityStateModel.VisibilityState.Value = Enumerates.VisibilityState.Hide;
        }

        public void Hidden()
        {
            VisibilityStateModel.VisibilityState.Value = Enumerates.VisibilityState.Hidden;
        }

        public IObservable<Enumerates.VisibilityState> OnChangeVisibilityStateAsObservable()
        {
            return VisibilityStateModel.VisibilityState.AsObservable();
        }

        public class Factory : DefaultUseCaseFactory<DialogUseCase>
        {
            protected override void Initialize(DialogUseCase instance)
            {
                base.Initialize(instance);
                // The visibility model is only assigned here, so a DialogUseCase built without
                // this factory throws on every state call.
                instance.VisibilityStateModel = new DefaultModelFactory<VisibilityStateModel>().Create();
            }
        }
    }
}
