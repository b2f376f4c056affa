/*
 * Picks a support voice clip at random from a model loaded from the repository, avoiding the clip
 * picked on the previous call. The Factory provides the repository and translator before
 * Initialize builds the model. PrevSupportVoiceId is the only state kept between calls.
 */
using CAFU.Core;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Model;
using JalsaTia.Galrodex.Domain.Translator;
using UnityEngine;

namespace JalsaTia.Galrodex.Domain.UseCase {

  public class ZiplocFatherUseCase : IUseCase {

    /// <summary>
    /// It starts at -1, which no index can equal, so the first pick is never rerolled.
    /// </summary>
    private int PrevSupportVoiceId { get; set; } = -1;

    public ZiplocFatherUseCase() { }

    private IGenericRepository<ZiplocSupportVoiceListEntity> ZiplocSupportVoiceRepository { get; set; }

    private ZiplocSupportVoiceTranslator ZiplocSupportVoiceTranslator { get; set; }

    private IZiplocSupportVoiceModel ZiplocSupportVoiceModel { get; set; }

    private void Initialize() {
      ZiplocSupportVoiceListEntity entity = ZiplocSupportVoiceRepository.GetEntity();
      ZiplocSupportVoiceModel = ZiplocSupportVoiceTranslator.Translate(entity);
    }

    public AudioClip GetRandomSupportVoice() {
      int supportVoiceId = 0;

      // Rerolls while the pick equals the previous one, unless there is only one clip, and
      // with none Range returns 0 and the array access throws.
      do {
        // The integer Range excludes its upper bound, giving an index from 0 to Length - 1.
        supportVoiceId = UnityEngine.Random.Range(0, ZiplocSupportVoiceModel.SupportVoices.Length);
      } while (PrevSupportVoiceId == supportVoiceId && ZiplocSupportVoiceModel.SupportVoices.Length > 1);

      // This is stored so the next call can avoid repeating this clip.
      PrevSupportVoiceId = supportVoiceId;

      return ZiplocSupportVoiceModel.SupportVoices[supportVoiceId];
    }

    public class Factory : DefaultUseCaseFactory<ZiplocFatherUseCase> {

      protected override void Initialize(ZiplocFatherUseCase instance) {
        base.Initialize(instance);

        instance.ZiplocSupportVoiceRepository = new GenericRepository<ZiplocSupportVoiceListEntity>.Factory().Create();

        instance.ZiplocSupportVoiceTranslator = new DefaultTranslatorFactory<ZiplocSupportVoiceTranslator>().Create();

        instance.Initialize();
      }

    }

  }

}
