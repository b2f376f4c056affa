/*
 * Combines the support voice list entity and the fight voice list entity into one mother voices
 * model.
 */
using CAFU.Core.Domain.Translator;
using CAFU.Generics.Data.Entity;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Model;

namespace JalsaTia.Galrodex.Domain.Translator
{
    /// <summary>
    /// ママのボイスデータをドメイン層のモデル型に変換するクラス.
    /// </summary>
    public class WrapMotherVoiceTranslator : IModelTranslator<WrapMotherSupportVoiceListEntity, WrapMotherFightVoiceListEntity, IWrapMotherVoicesModel>
    {
        /// <summary>
        /// ママのボイスデータ型からドメイン層のモデル型に変換する
        /// </summary>
        /// <param name="supportVoicesListEntity">支援系ボイスの入ったListEntity.</param>
        /// <param name="fightVoicesListEntity">声援系ボイスの入ったListEntity.</param>
        /// <returns>データを保持するドメイン層クラス。</returns>
        public IWrapMotherVoicesModel Translate(WrapMotherSupportVoiceListEntity supportVoicesListEntity, WrapMotherFightVoiceListEntity fightVoicesListEntity)
        {
            // Only the List of each entity is passed on, support first and then fight, with no
            // filtering or reordering here.
            return new WrapMotherVoicesModel(supportVoicesListEntity.List, fightVoicesListEntity.List);
        }
    }
}
