/*
 * Names this pavilion for the shared analytics base class, which takes this class as its own type
 * argument, and exposes that name through a public getter.
 */
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Dalrevel.Application
{
    public class FirebaseAnalytics : FirebaseAnalytics<FirebaseAnalytics>
    {
        protected override string PavilionName { get { return "dalrevel"; } }

        // 外部から取る用
        /// <summary>
        /// このパビリオンの名前を取得
        /// </summary>
        public string GetPavilionName()
        {
            return PavilionName;
        }
    }
}
