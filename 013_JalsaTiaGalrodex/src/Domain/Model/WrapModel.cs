namespace JalsaTia.Galrodex.Domain.Model
{
    using CAFU.Core.Domain.Model;
    using JalsaTia.Galrodex.Domain.Enumerates;
    using UnityEngine;

    /// <summary>
    /// ラップモデルクラス
    /// </summary>
    public class WrapModel : IWrapModel, IModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="wrapType">ラップの種別</param>
        /// <param name="packageImageClose">たたんだパッケージイメージ</param>
        /// <param name="packageImageOpen">開いたパッケージイメージ</param>
        /// <param name="packageImageCut">カットしたパッケージイメージ</param>
        /// <param name="tapGuide">フィルムをタップしてくださいガイド</param>
        /// <param name="pullNavigationSign">操作説明（ひっぱる）</param>
        /// <param name="filmTopGap">フィルムのギャップ上部</param>
        /// <param name="filmBottomGap">フィルムのギャップ下部</param>
        /// <param name="amplitude">アップダウンの距離</param>
        public WrapModel(WrapType wrapType, Sprite packageImageClose, Sprite packageImageOpen, Sprite packageImageCut, Sprite tapGuide, Sprite pullNavigationSign, float filmTopGap, float filmBottomGap, float amplitude)
        {
            // The tap navigation frame in WrapEntity.Setting is not passed in, so this model
            // carries only the pull sign. The gaps and amplitude are copied as plain floats with
            // no range check.
            this.WrapType = wrapType;
            this.PackageImageClose = packageImageClose;
            this.PackageImageOpen = packageImageOpen;
            this.PackageImageCut = packageImageCut;
            this.TapGuide = tapGuide;
            this.PullNavigationSign = pullNavigationSign;
            this.FilmTopGap = filmTopGap;
            this.FilmBottomGap = filmBottomGap;
            this.Amplitude = amplitude;
        }

        /// <summary>
        /// ラップの種別
        /// </summary>
        public WrapType WrapType { get; private set; }

        /// <summary>
        /// たたんだパッケージイメージ
        /// </summary>
        public Sprite PackageImageClose { get; private set; }

        /// <summary>
        /// 開いたパッケージイメージ
        /// </summary>
        public Sprite PackageImageOpen { get; private set; }

        /// <summary>
        /// カットしたパッケージイメージ
        /// </summary>
        public Sprite PackageImageCut { get; private set; }

        /// <summary>
        /// フィルムをタップしてくださいガイド
        /// </summary>
        public Sprite TapGuide { get; private set; }

        /// <summary>
        /// フィルムのギャップ上部
        /// </summary>
        public float FilmTopGap { get; private set; }

        /// <summary>
        /// フィルムのギャップ下部
        /// </summary>
        public float FilmBottomGap { get; private set; }

        /// <summary>
        /// アップダウンの距離
        /// </summary>
        public float Amplitude { get; private set; }

        /// <summary>
        /// 操作説明（ひっぱる）
        /// </summary>
        public Sprite PullNavigationSign { get; private set; }
    }
}
