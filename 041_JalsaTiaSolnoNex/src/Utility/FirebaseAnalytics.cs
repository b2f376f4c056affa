/*
 * The game's analytics singleton; it supplies the pavilion name and exposes it publicly for the
 * parental-gate and banner calls.
 */
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.SolnoNex.Utility
{
    public class FirebaseAnalytics : JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<FirebaseAnalytics>
    {
        protected override string PavilionName => "solnonex";

        public string GetPavilionName() => this.PavilionName;
    }
}
