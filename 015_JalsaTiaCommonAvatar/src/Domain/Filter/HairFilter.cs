/*
 * Keeps parts matching one hair ID, supplied as fashionId or drawn at random from the distinct
 * nonzero hair IDs in a pool. Every check stores the chosen ID in the avatar info.
 */
using System.Linq;
using ExtraLinq;
using JalsaTia.Common.Avatar.Domain.Model;
using UnityEngine;

namespace JalsaTia.Common.Avatar.Domain.Filter {
    /// <summary>
    /// 頭髪フィルター
    /// </summary>
    public class HairFilter : IFilter {
        private int HairId;

        /// <summary>
        /// 頭髪IDを指定したフィルターを作成する
        /// </summary>
        /// <param name="fashionId">頭髪ID</param>
        public HairFilter(int fashionId) {
            HairId = fashionId;
        }
        /// <summary>
        /// ランダムな頭髪フィルターを作成する
        /// </summary>
        public HairFilter(AvatarPartsPoolModel model) {
            // IDs of 0 are excluded from the draw; when nothing remains, FirstOrDefault leaves
            // HairId at 0.
            int id = model.PartsList
                .Select(it => it.HairId)
                .Where(it => it != 0)
                .Distinct()
                .Shuffle()
                .FirstOrDefault();
            HairId = id;
        }

        /// <inheritdoc />
        public bool Filter(IAvatarPartsModel parts, IAvatarInfoModel info) {
            info.HairId = HairId;
            // A part with HairId 0 fits every hair. For example, HairId 7 admits parts with 0 or 7
            // and rejects 8.
            return parts.HairId == 0 || parts.HairId == HairId;
        }
    }
}
