/*
 * Supplies the shared FirebaseAnalytics base with this app's PavilionName, and exposes that same
 * value through GetPavilionName for callers outside the class hierarchy.
 */
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Renbevia.Utility
{
    //メモ：特定のスコープだけで使うEventNameやPropertyKeyは定数クラスを作って管理してください。
    public class FirebaseAnalytics : FirebaseAnalytics<FirebaseAnalytics>
    {
        protected override string PavilionName => "renbevia";
        
        /// <summary>
        /// 外部向けの取得メソッド。外部から呼ぶ時は注意してください。
        /// </summary>
        public string GetPavilionName()
        {
            return PavilionName;
        }
    }
}
