/*
 * Returns a praise voice clip chosen at random from a list held in a repository. The factory
 * creates that repository before any call.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using ExtraLinq;
using JalsaTia.Torralia.Data.Entity;
using UnityEngine;

namespace JalsaTia.Torralia.Domain.UseCase
{
    public class PraiseVoiceUseCase : IPraiseVoiceUseCase
    {
        private IGenericRepository<PraiseVoiceEntityList> PraiseVoiceEntityListRepository { get; set; } 

        void Initialize()
        {

        }

        public AudioClip GetVoiceAudioClip()
        {
            // Each call draws again from the full list, so the same clip can come back twice in a
            // row.
            return PraiseVoiceEntityListRepository.GetEntity().List.Random().Voice;
        }

        public class Factory : DefaultUseCaseFactory<PraiseVoiceUseCase>
        {
            protected override void Initialize(PraiseVoiceUseCase instance)
            {
                base.Initialize(instance);
                instance.PraiseVoiceEntityListRepository = new GenericRepository<PraiseVoiceEntityList>.Factory().Create();
                instance.Initialize();
            }
        }
    }
}
