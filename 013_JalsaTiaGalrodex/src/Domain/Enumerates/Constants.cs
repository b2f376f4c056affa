namespace JalsaTia.Galrodex.Domain.Enumerates
{
    using UnityEngine;

    /// <summary>
    /// 定数クラス
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// ボタンを有効化するまでにかかる時間（秒）
        /// </summary>
        public static readonly float DurationSecondsActivateButton = 1f;

        /// <summary>
        /// セーブデータファイルパス
        /// </summary>
        public static readonly string KeyValueSavePath = Application.persistentDataPath + "/Galrodex.kv";

        /// <summary>
        /// 一時データファイルパス
        /// </summary>
        public static readonly string KeyValueTemporaryPath = Application.persistentDataPath + "/GalrodexTemporary.kv";

        /// <summary>
        /// チュートリアルセーブファイルパス
        /// </summary>
        public static readonly string KeyValueTutorialSavePath = Application.persistentDataPath + "/GalrodexTutorial.kv";

        /// <summary>
        /// 広告配信場所コード（タイトル）
        /// </summary>
        public static readonly string AdvertisementPlaceCodeTitle = "galrodex_title";

        /// <summary>
        /// 広告配信場所コード（終了）
        /// </summary>
        public static readonly string AdvertisementPlaceCodeFinish = "galrodex_finish";

        /// <summary>
        /// タイトル親シーン外部リンクURL
        /// </summary>
        public static readonly string TitleParentExternalLinkURL = "http://household-tips.example/";

        /// <summary>
        /// KeyValueのキー
        /// </summary>
        public static class KeyValueKeys
        {
            /// <summary>
            /// ラップ
            /// </summary>
            public static readonly string Wrap = "Wrap";

            /// <summary>
            /// ジップロック
            /// </summary>
            public static readonly string Ziploc = "Ziploc";
        }

        /// <summary>
        /// KeyValueのキー
        /// </summary>
        public static class TempKeyValueKeys
        {
            /// <summary>
            /// 一時
            /// </summary>
            public static readonly string Temporary = "Temporary";
        }
    }
}
