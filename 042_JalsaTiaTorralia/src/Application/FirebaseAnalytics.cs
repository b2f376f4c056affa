using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Torralia.Application
{
    /// <summary>
    ///     Popyパビリオンのログ出力補助
    /// </summary>
    public class FirebaseAnalytics : FirebaseAnalytics<FirebaseAnalytics>
    {
        protected override string PavilionName => "torralia";

        /// <summary>
        /// Exposes the protected PavilionName, always "torralia", so code outside the subclass can
        /// read it.
        /// </summary>
        public string GetPavilionName()
        {
            return PavilionName;
        }
    }
}
