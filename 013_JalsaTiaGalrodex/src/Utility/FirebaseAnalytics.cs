/*
 * Analytics singleton for this pavilion: it supplies the name "galrodex" to the shared base and
 * exposes it through GetPavilionName.
 */
namespace JalsaTia.Galrodex.Utility
{
    public class FirebaseAnalytics : JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<FirebaseAnalytics>
	{
        protected override string PavilionName
        {
            get
            {
                return "galrodex";
            }
        }

        public string GetPavilionName()
        {
            return PavilionName;
        }
    }
}
