/*
 * Restricts candidate parts to one body ID, either given directly or drawn at random from the
 * nonzero body IDs in a parts pool. Each check also writes the chosen ID into the avatar info.
 */
using System.Linq;
using ExtraLinq;
using JalsaTia.Common.Avatar.Domain.Model;
using UnityEngine;

namespace JalsaTia.Common.Avatar.Domain.Filter {
    /// <summary>
    /// 身体フィルター
    /// </summary>
    public class BodyFilter : IFilter {
        private int Id;

        /// <summary>
        /// 身体IDを指定したフィルターを作成する
        /// </summary>
        /// <param name="id">身体ID</param>
        public BodyFilter(int id) {
            Id = id;
        }
        /// <summary>
        /// ランダムな身体フィルターを作成する
        /// </summary>
        public BodyFilter(AvatarPartsPoolModel model) {
            // Zero is never a candidate; if the pool has no nonzero IDs, FirstOrDefault gives 0.
            int id = model.PartsList
                .Select(it => it.BodyId)
                .Where(it => it != 0)
                .Distinct()
                .Shuffle()
                .FirstOrDefault();
            Id = id;
        }

        /// <inheritdoc />
        public bool Filter(IAvatarPartsModel parts, IAvatarInfoModel info) {
            info.BodyId = Id;
            // BodyId 0 acts as a wildcard. For example, with Id 3, parts with 0 or 3 pass and 5
            // fails.
            return parts.BodyId == 0 || parts.BodyId == Id;
        }
    }
}
