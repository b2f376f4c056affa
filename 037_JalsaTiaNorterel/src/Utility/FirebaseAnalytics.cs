/*
 * Project analytics singleton: it fixes the pavilion name to Norterel and exposes that name
 * publicly for the ad and parental-gate calls.
 */
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UnityEngine;

namespace JalsaTia.Norterel.Utility
{
    public class FirebaseAnalytics : FirebaseAnalytics<FirebaseAnalytics>
    {
        protected override string PavilionName => "Norterel";

        public string GetPavilionName()
        {
            return PavilionName;
        }
    }

}
