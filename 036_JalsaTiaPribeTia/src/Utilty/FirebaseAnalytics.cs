using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.PribeTia.Extension;
using UnityEngine;

namespace JalsaTia.PribeTia.Utilty
{
    /// <summary>
    /// ユーティリティ
    /// </summary>
    public class FirebaseAnalytics : FirebaseAnalytics<FirebaseAnalytics>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FirebaseAnalytics()
        { }

        /// <summary>
        /// パビリオン名
        /// </summary>
        protected override string PavilionName => "pribetia";

        /// <summary>
        /// Exposes the protected pavilion name, "pribetia", so callers outside the analytics
        /// subclass can read it.
        /// </summary>
        public string GetPavilionName()
        {
            return PavilionName;
        }
    }
}

namespace JalsaTia.PribeTia.Extension { }
