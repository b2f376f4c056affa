/*
 * Wraps the voice clip returned for a food category by IGetFoodCategoryVoiceUseCase.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;

namespace JalsaTia.Life.Domain.Model
{
    public interface IFoodCategoryVoiceModel :
        IModel
    {
        AudioClip Voice { get; }
    }
}
