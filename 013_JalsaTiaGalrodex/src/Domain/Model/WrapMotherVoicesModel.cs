/*
 * Holds two AudioClip lists, support voices and fight voices, given at construction and read
 * through get-only properties.
 */
namespace JalsaTia.Galrodex.Domain.Model
{
    using System.Collections.Generic;
    using CAFU.Core.Domain.Model;
    using UnityEngine;

    /// <summary>
    /// ラップママ応援ボイスのモデルクラス
    /// </summary>
    public class WrapMotherVoicesModel : IWrapMotherVoicesModel, IModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="supportVoices">サポートボイス</param>
        /// <param name="fightVoices">ファイトボイス</param>
        public WrapMotherVoicesModel(IList<AudioClip> supportVoices, IList<AudioClip> fightVoices)
        {
            // Stores the given list references rather than copies, so changes made through the
            // caller's lists are seen here.
            this.SupportVoices = supportVoices;
            // Fight voices come from the second constructor argument.
            this.FightVoices = fightVoices;
        }

        /// <summary>
        /// サポートボイス
        /// </summary>
        public IList<AudioClip> SupportVoices { get; private set; }

        /// <summary>
        /// ファイトボイス
        /// </summary>
        public IList<AudioClip> FightVoices { get; private set; }
    }
}
