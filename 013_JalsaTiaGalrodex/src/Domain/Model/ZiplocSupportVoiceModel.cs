using UnityEngine;

namespace JalsaTia.Galrodex.Domain.Model
{
    /// <summary>
    /// ジップロック支援ボイスモデル.
    /// </summary>
    public class ZiplocSupportVoiceModel : IZiplocSupportVoiceModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ZiplocSupportVoiceModel"/> class.
        /// </summary>
        /// <param name="supportVoices">支援ボイスのリスト.</param>
        public ZiplocSupportVoiceModel(AudioClip[] supportVoices)
        {
            // The array is kept by reference; an empty array leaves no voice to pick.
            SupportVoices = supportVoices;
        }

        /// <summary>
        /// 支援ボイスのリスト.
        /// </summary>
        public AudioClip[] SupportVoices { get; private set; }
    }
}
