/*
 * Specializes the shared analytics base for this pavilion by supplying the name "belterel";
 * GetPavilionName exposes that protected value to outside callers.
 */
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Belterel.Application
{
    public class FirebaseAnalytics : FirebaseAnalytics<FirebaseAnalytics>
    {
        public FirebaseAnalytics()
        {
        }

        protected override string PavilionName
        {
            get
            {
                return "belterel";
            }
        }

        public string GetPavilionName()
        {
            return PavilionName;
        }
    }
}
