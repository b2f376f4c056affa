/*
 * Analytics singleton that fixes the pavilion name to "evreto" and exposes that protected property
 * publicly through GetPavilionName.
 */
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Evreto.Utility
{
    public class FirebaseAnalytics : FirebaseAnalytics<FirebaseAnalytics>
    {
        protected override string PavilionName { get { return "evreto"; } }

        public string GetPavilionName()
        {
            return PavilionName;
        }
    }
}
