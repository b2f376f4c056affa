/*
 * A parts entry holding a color. Json.NET writes the color as a plain float array because the
 * Color field itself is excluded from JSON. The two callbacks run around Json.NET's write and read
 * passes and copy between Color and ColorRaw in r, g, b, a order.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace JalsaTia.Common.Avatar.Data.Entity {
    /// <summary>
    /// アバターカラーのエンティティ
    /// </summary>
    [System.Serializable]
    [CreateAssetMenu(fileName = "AvatarColor", menuName = "Avatar/AvatarColor")]
    public class AvatarColorEntity : AvatarPartsEntity {
        /// <summary>
        /// カラー
        /// </summary>
        [JsonIgnore] public Color Color;
        /// <summary>
        /// カラーの生データ
        /// </summary>
        [JsonProperty]
        private float[] ColorRaw;
        /// <summary>
        /// シリアライズ前の処理
        /// </summary>
        /// <param name="context">コンテキスト</param>
        [System.Runtime.Serialization.OnSerializing]
        internal void OnSerializing(System.Runtime.Serialization.StreamingContext context) {
            // Rebuilt just before each write so the JSON always reflects the current Color.
            ColorRaw = new[] { Color.r, Color.g, Color.b, Color.a };
        }
        /// <summary>
        /// デシリアライズ後の処理
        /// </summary>
        /// <param name="context">コンテキスト</param>
        [System.Runtime.Serialization.OnDeserialized]
        internal void OnDeserialized(System.Runtime.Serialization.StreamingContext context) {
            // Expects ColorRaw to hold at least four values; a missing or shorter array throws
            // here.
            Color = new Color(ColorRaw[0], ColorRaw[1], ColorRaw[2], ColorRaw[3]);
        }
    }
}
