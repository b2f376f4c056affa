/*
 * Picks mother voice clips at random from a voice model built from two repositories, one of
 * support voices and one of fight voices. The factory sets both repositories and the translator,
 * then calls Initialize, which needs all three. Support voices may repeat freely, while fight
 * voices avoid returning the same clip twice in a row.
 */
using System.Linq;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Domain.Model;
using JalsaTia.Galrodex.Domain.Translator;
using UnityEngine;

namespace JalsaTia.Galrodex.Domain.UseCase
{
    public class WrapMotherUseCase : IUseCase
    {
        IWrapMotherVoicesModel WrapMotherVoicesModel { get; set; }

        IGenericRepository<WrapMotherSupportVoiceListEntity> WrapMotherSupportVoiceRepository { get; set; }
        IGenericRepository<WrapMotherFightVoiceListEntity> WrapMotherFightVoiceRepository { get; set; }

        WrapMotherVoiceTranslator WrapMotherVoiceTranslator { get; set; }

        /// <summary>
        /// Index of the last fight voice returned. Its starting value of -1 matches no index, so
        /// the first draw is always accepted.
        /// </summary>
        int prevFightVoiceId = -1;


        private void Initialize()
        {
            WrapMotherVoicesModel = WrapMotherVoiceTranslator.Translate(WrapMotherSupportVoiceRepository.GetEntity(), WrapMotherFightVoiceRepository.GetEntity());
        }

        public AudioClip GetSupportVoice()
        {
            // Unity's integer Random.Range excludes the upper bound, so the index stays within the
            // list.
            return WrapMotherVoicesModel.SupportVoices[Random.Range(0, WrapMotherVoicesModel.SupportVoices.Count)];
        }

        public AudioClip GetFightVoice()
        {
            int id;
            do
            {
                id = Random.Range(0, WrapMotherVoicesModel.FightVoices.Count);
            }
            while (prevFightVoiceId == id && WrapMotherVoicesModel.FightVoices.Count > 1);

            prevFightVoiceId = id;

            return WrapMotherVoicesModel.FightVoices[id];
        }


        public class Factory : DefaultUseCaseFactory<WrapMotherUseCase>
        {
            protected override void Initialize(WrapMotherUseCase instance)
            {
                base.Initialize(instance);

                instance.WrapMotherSupportVoiceRepository = new GenericRepository<WrapMotherSupportVoiceListEntity>.Factory().Create();
                instance.WrapMotherFightVoiceRepository = new GenericRepository<WrapMotherFightVoiceListEntity>.Factory().Create();

                instance.WrapMotherVoiceTranslator = new DefaultTranslatorFactory<WrapMotherVoiceTranslator>().Create();

                instance.Initialize();
            }
        }
    }
}
