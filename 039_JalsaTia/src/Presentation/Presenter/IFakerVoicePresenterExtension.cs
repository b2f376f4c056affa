/*
 * Looks up voice clips by enum: the item type or faker type is cast to int and used as the key
 * into the matching ScriptableModel map, so every enum value's number must exist as a key there.
 */
using JalsaTia.Solbevio.Application.Enumerates;
using UnityEngine;

namespace Presentation.Presenter
{
    public static class IFakerVoicePresenterExtension
    {
        public static AudioClip GetGetItemTypeVoice(this IFakerVoicePresenter presenter, ItemType itemType)
        {
            return presenter.GetItemTypeVoiceMapUseCase.ModelMap[(int)itemType].Voice;
        }
        public static AudioClip GetFakerTypeVoice(this IFakerVoicePresenter presenter, FakerType fakerType)
        {
            return presenter.FakerTypeVoiceMapUseCase.ModelMap[(int)fakerType].Voice;
        }
    }
}
