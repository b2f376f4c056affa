/*
 * Fixes this app's analytics pavilion name to "life" and also exposes that value through a public
 * getter method.
 */
using UnityEngine;

namespace JalsaTia.Life.Application
{
    public class FirebaseAnalytics : JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<FirebaseAnalytics>
    {
        protected override string PavilionName => "life";

        public string GetPavilionName()
        {
            return PavilionName;
        }
    }
}
