/*
 * A Unity asset listing avatar parts, from which a GUID-to-sprite lookup is built. Only
 * sprite-carrying entries that have both a GUID and an assigned sprite make it into the map.
 */
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Data.Entity;
using CAFU.Generics.Data.Entity;
using ExtraLinq;
using UnityEngine;

namespace JalsaTia.Common.Avatar.Data.Entity {
    /// <summary>
    /// アバターパーツエンティティのリスト
    /// </summary>
    [CreateAssetMenu(fileName = "AvatarPartsList", menuName = "Avatar/AvatarPartsList")]
    public class AvatarPartsListEntity : ScriptableObjectGenericEntityList<AvatarPartsEntity> {
        /// <summary>
        /// リソースのマップを作成する
        /// </summary>
        /// <returns>リソースのマップ</returns>
        public IDictionary<string, Sprite> GetSpriteMap() {
            // Color entries and other non-sprite parts are dropped by the type check before the
            // cast.
            var spriteList = this.List
                .Where(it => it is AvatarSpriteEntity)
                .Cast<AvatarSpriteEntity>()
                .Where(it => (!string.IsNullOrEmpty(it.SpriteGUID)) && (it.Sprite != null))
                .ToList();
            // Both branches return a new dictionary, so callers never receive null.
            if (spriteList.IsNullOrEmpty()) return new Dictionary<string, Sprite>();
            // ToDictionary throws if two entries share a SpriteGUID, so GUIDs must be unique
            // across the list.
            return spriteList.ToDictionary(it => it.SpriteGUID, it => it.Sprite);
        }
    }
}
