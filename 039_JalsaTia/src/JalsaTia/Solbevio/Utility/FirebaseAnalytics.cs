/*
 * Specializes the shared analytics base for this game by supplying the pavilion name solbevio.
 * GetPavilionName makes that protected value public.
 */
namespace JalsaTia.Solbevio.Utility
{
    public class FirebaseAnalytics : JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<FirebaseAnalytics>
    {
        protected override string PavilionName
        {
            get { return "solbevio"; }
        }

        public string GetPavilionName()
        {
            return PavilionName;
        }
    }
}
