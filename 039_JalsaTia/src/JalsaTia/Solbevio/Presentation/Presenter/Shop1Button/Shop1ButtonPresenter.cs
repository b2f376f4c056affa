/*
 * Presenter for a shop button that supplies a TransitionUseCase for button transitions, and whose
 * factory also builds a map use case turning GetItemVoiceEntityList entries into ItemVoiceModel
 * through ItemVoiceModelTranslator.
 */
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.ScriptableModel.Domain.UseCase;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.Translator;

namespace JalsaTia.Solbevio.Presentation.Presenter.Shop1Button
{
    public class Shop1ButtonPresenter : IButtonTransitionPresenter
    {
        public TransitionUseCase TransitionUseCase { get; private set; }
        /// <summary>
        /// Private, so only this class and its nested factory can reach the item voice map use
        /// case.
        /// </summary>
        IScriptableModelMapUseCase<ItemVoiceModel> ItemoVoiceModelMapUseCase { get; set; }

        public class Factory : DefaultPresenterFactory<Shop1ButtonPresenter>
        {
            protected override void Initialize(Shop1ButtonPresenter instance)
            {
                base.Initialize(instance);
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.ItemoVoiceModelMapUseCase = new ScriptableModelMapUseCase<GetItemVoiceEntityList, ItemVoiceEntity, ItemVoiceModel, ItemVoiceModelTranslator>();
            }
        }
    }
}
