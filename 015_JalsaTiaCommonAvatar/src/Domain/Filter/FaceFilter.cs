/*
 * Narrows parts to one face ID, taken from the argument or picked at random among the distinct
 * nonzero face IDs in the pool. The chosen ID is copied into the info on every check.
 */
using System.Linq;
using ExtraLinq;
using JalsaTia.Common.Avatar.Domain.Model;
using UnityEngine;

namespace JalsaTia.Common.Avatar.Domain.Filter {
    /// <summary>
    /// 顔フィルター
    /// </summary>
    public class FaceFilter : IFilter {
        private int FaceId;

        /// <summary>
        /// 顔IDを指定したフィルターを作成する
        /// </summary>
        /// <param name="faceId">顔ID</param>
        public FaceFilter(int faceId) {
            FaceId = faceId;
        }
        /// <summary>
        /// ランダムな顔フィルターを作成する
        /// </summary>
        public FaceFilter(AvatarPartsPoolModel model) {
            // Distinct before Shuffle gives each ID equal odds regardless of how many parts share
            // it; an empty pool leaves FaceId at 0.
            int id = model.PartsList
                .Select(it => it.FaceId)
                .Where(it => it != 0)
                .Distinct()
                .Shuffle()
                .FirstOrDefault();
            FaceId = id;
        }

        /// <inheritdoc />
        public bool Filter(IAvatarPartsModel parts, IAvatarInfoModel info) {
            info.FaceId = FaceId;
            // Parts with FaceId 0 suit any face. For example, FaceId 2 admits parts with 0 or 2
            // and rejects 4.
            return parts.FaceId == 0 || parts.FaceId == FaceId;
        }
    }
}
