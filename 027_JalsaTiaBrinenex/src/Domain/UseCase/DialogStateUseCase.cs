/*
 * Keeps a single shared flag for whether a dialog is shown. Show and Hide set the model's
 * Visibility, and OnChangeDialogStateAsObservable exposes that value so views can react. The
 * factory creates the model once, so every user of this singleton reads and writes the same flag.
 */
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Brinenex.Domain.Model;
using UniRx;
using System;

namespace JalsaTia.Brinenex.Domain.UseCase
{
    public class DialogStateUseCase : ISingletonUseCase
    {
        private DialogStateModel DialogStateModel { get; set; }

        public void ShowDialogState()
        {
            DialogStateModel.Visibility.Value = true;
        }

        public void HideDialogState()
        {
            DialogStateModel.Visibility.Value = false;
        }

        public IObservable<bool> OnChangeDialogStateAsObservable()
        {
            return DialogStateModel.Visibility.AsObservable();
        }

        public class Factory : DefaultUseCaseFactory<DialogStateUseCase>
        {
            protected override void Initialize(DialogStateUseCase instance)
            {
                base.Initialize(instance);

                instance.DialogStateModel = new DefaultModelFactory<DialogStateModel>().Create();
            }
        }
    }

}
