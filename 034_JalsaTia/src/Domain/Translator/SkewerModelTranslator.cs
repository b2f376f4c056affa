/*
 * Builds a fresh SkewerModel from a skewer entity, copying its type, six sprites, two fry
 * durations and collider. It starts the model in Raw status with RawImage as its current image,
 * using new reactive properties, so each translated model has its own observers. Drag state, start
 * position and fry timer keep the model's defaults.
 */
using CAFU.Core.Domain.Translator;
using Domain.Model;
using JalsaTia.Dalrevel.Application.Enumerate;
using JalsaTia.Dalrevel.Data.Entity;
using UniRx;

namespace Domain.Translator
{
    public class SkewerModelTranslator : IModelTranslator<ISkewerEntity, ISkewerModel>
    {
        public ISkewerModel Translate (ISkewerEntity entity)
        {
            return new SkewerModel
            {
                Status = new ReactiveProperty<SkewerStatus>(SkewerStatus.Raw),
                Type = entity.Type,
                Image = new ReactiveProperty<UnityEngine.Sprite>(entity.RawImage),
                RawImage = entity.RawImage,
                DoughImage = entity.DoughImage,
                BreadImage = entity.BreadImage,
                Fry1Image = entity.Fry1Image,
                Fry2Image = entity.Fry2Image,
                Fry3Image = entity.Fry3Image,
                Fry1To2Time = entity.Fry1To2Time,
                Fry2To3Time = entity.Fry2To3Time,
                Collider = entity.Collider
            };
        }
    }
}
