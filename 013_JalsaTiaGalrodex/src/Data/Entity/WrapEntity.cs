/*
 * Holds per-WrapType display settings for the wrap scene as a serializable pair of a WrapType key
 * and a Setting object, plus a ScriptableObject list of such pairs. Setting keeps package sprites
 * for the closed, opened and cut states, guide and navigation sprites, and three float values.
 * Unity serialization writes all of these into private fields, and code reads them only through
 * getters. WrapModel in this code takes most of these same values in its constructor.
 */
namespace JalsaTia.Galrodex.Data.Entity
{
    using CAFU.Generics.Data.Entity;
    using JalsaTia.Galrodex.Domain.Enumerates;
    using UnityEngine;

    /// <summary>
    /// ラップエンティティクラス
    /// </summary>
    [System.Serializable]
    public class WrapEntity : GenericPairEntity<WrapType, WrapEntity.Setting>
    {
        /// <summary>
        /// ラップ設定エンティティクラス
        /// </summary>
        [System.Serializable]
        public class Setting
        {
            /// <summary>
            /// たたんだパッケージイメージ
            /// </summary>
            [SerializeField]
            Sprite packageImageClose;

            /// <summary>
            /// 開いたパッケージイメージ
            /// </summary>
            [SerializeField]
            Sprite packageImageOpen;

            /// <summary>
            /// カットしたパッケージイメージ
            /// </summary>
            [SerializeField]
            Sprite packageImageCut;

            /// <summary>
            /// フィルムをタップしてくださいガイド
            /// </summary>
            [SerializeField]
            Sprite tapGuide;

            /// <summary>
            /// フィルムのギャップ上部
            /// </summary>
            [SerializeField]
            float filmTopGap;

            /// <summary>
            /// フィルムのギャップ下部
            /// </summary>
            [SerializeField]
            float filmBottomGap;

            /// <summary>
            /// アップダウンの距離
            /// </summary>
            [SerializeField]
            float amplitude;

            /// <summary>
            /// 操作説明（タップ）枠
            /// </summary>
            [SerializeField]
            Sprite tapNavigationFrame;

            /// <summary>
            /// 操作説明（ひっぱる）
            /// </summary>
            [SerializeField]
            Sprite pullNavigationSign;

            /// <summary>
            /// たたんだパッケージイメージ
            /// </summary>
            public Sprite PackageImageClose
            {
                get
                {
                    // Sprite for the folded package; a Unity object field left unassigned in the
                    // asset reads as null here.
                    return this.packageImageClose;
                }
            }

            /// <summary>
            /// 開いたパッケージイメージ
            /// </summary>
            public Sprite PackageImageOpen
            {
                get
                {
                    // Sprite for the opened package, read straight from the serialized field with
                    // no fallback.
                    return this.packageImageOpen;
                }
            }

            /// <summary>
            /// カットしたパッケージイメージ
            /// </summary>
            public Sprite PackageImageCut
            {
                get
                {
                    // Sprite for the cut package; like the other sprites, it is fixed per WrapType
                    // entry and cannot be changed from code.
                    return this.packageImageCut;
                }
            }

            /// <summary>
            /// フィルムをタップしてくださいガイド
            /// </summary>
            public Sprite TapGuide
            {
                get
                {
                    // Guide sprite that asks the player to tap the film.
                    return this.tapGuide;
                }
            }

            /// <summary>
            /// フィルムのギャップ上部
            /// </summary>
            public float FilmTopGap
            {
                get
                {
                    // Upper film gap as entered in the asset; no range or unit is enforced, and an
                    // unset value reads as 0.
                    return this.filmTopGap;
                }
            }

            /// <summary>
            /// フィルムのギャップ下部
            /// </summary>
            public float FilmBottomGap
            {
                get
                {
                    // Lower film gap, the counterpart of FilmTopGap, also unchecked and 0 when
                    // unset.
                    return this.filmBottomGap;
                }
            }

            /// <summary>
            /// アップダウンの距離
            /// </summary>
            public float Amplitude
            {
                get
                {
                    // Distance of the up-down movement; nothing here limits its sign or size.
                    return this.amplitude;
                }
            }

            /// <summary>
            /// 操作説明（タップ）枠
            /// </summary>
            public Sprite TapNavigationFrame
            {
                get
                {
                    // Frame sprite for the tap instruction.
                    return this.tapNavigationFrame;
                }
            }

            /// <summary>
            /// 操作説明（ひっぱる）
            /// </summary>
            public Sprite PullNavigationSign
            {
                get
                {
                    // Sprite for the pull instruction; WrapModel's constructor has a matching
                    // pullNavigationSign parameter.
                    return this.pullNavigationSign;
                }
            }
        }
    }

    /// <summary>
    /// ラップ設定のリストクラス
    /// </summary>
    public class WrapEntityList : ScriptableObjectGenericPairEntityList<WrapEntity>
    {
    }
}
