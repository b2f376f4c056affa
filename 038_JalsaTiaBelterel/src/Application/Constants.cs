/*
 * Holds the pavilion's fixed settings as static readonly fields: ad placement codes, the key-value
 * file path and its heart-count key, an external link, and limits for hearts, stickers and
 * cosmetic dragging. All fields are assigned once by the static initializer. KEY_VALUE_PATH
 * depends on Unity's runtime, so it is resolved when the class is first touched.
 */
using System.IO;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;
using UnityEngine;

namespace JalsaTia.Belterel.Application
{
    /// <summary>
    /// Shared settings for this pavilion, read-only after static initialization.
    /// </summary>
    public static class Constants
    {
        #region General
        // Assets挿入広告のプレイスコード
        public static readonly string PLACE_CODE_TITLE_ADVERTISEMENT = "belterel_title";
        public static readonly string PLACE_CODE_FINISH_ADVERTISEMENT = "belterel_finish";
        #endregion
        #region KeyValue
        /// <summary>
        /// Built from Unity's per-user persistent data folder, so saved values outlive a restart
        /// and every reader shares one file.
        /// </summary>
        public static readonly string KEY_VALUE_PATH = Path.Combine(UnityEngine.Application.persistentDataPath, "Belterel.kv");
        /// <summary>
        /// Renaming this key would leave counts saved under the old name unread.
        /// </summary>
        public static readonly string KEY_VALUE_KEY_HEART_COUNT = "HeartCount";
        #endregion
        #region RootMenu
        /// <summary>
        /// Page the parents' title screen opens from its external link button.
        /// </summary>
        public static readonly string EXTERNAL_LINK_URL = "https://goo.gl/phZ6UD";
        #endregion
        #region BelterelTitle
        #endregion
        #region Make
        public static readonly int DEFAULT_HEART_COUNT = 3; // ハートカウント共通情報
        public static readonly int AVAILABLE_HEART_COUNT = 5; // ハートを手に入れるハートカウント条件
        public static readonly int MAX_HEART_COUNT = 15; // ハートカウント上限

        public static readonly int MAX_STICKER_COUNT = 60;
        public static readonly float DISTANCE_STARTABLE_DRAG_COSMETICS = 0.5f;
        public static readonly float DEGREE_DRAGGABLE_COSMETICS = 45.0f;
        #endregion
        #region Make_BaseMake
        #endregion
        #region Make_Eyeblows
        #endregion
        #region Make_Eyes
        #endregion
        #region Make_Cheeks
        #endregion
        #region Make_Lips
        #endregion
        #region Make_Stickers
        #endregion
        #region Make_Friend
        #endregion
    }
}

namespace JalsaTia.Belterel.Application.Services { }
