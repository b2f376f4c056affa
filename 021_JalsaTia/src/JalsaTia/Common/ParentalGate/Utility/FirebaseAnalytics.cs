/*
 * Analytics logger keyed by pavilion name. GetInstance caches one instance per name in a lazily
 * created static map, so repeated calls with the same name return the same object. The name
 * reaches the base class through the PavilionName override.
 */
using System.Collections.Generic;

namespace JalsaTia.Common.ParentalGate.Utility
{
    public class FirebaseAnalytics : JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<FirebaseAnalytics>
    {
        private readonly string pavilionName;

        public FirebaseAnalytics() { }
        public FirebaseAnalytics(string pavilionName)
        {
            this.pavilionName = pavilionName;
        }

        /// <summary>
        /// パビリオン名
        /// </summary>
        protected override string PavilionName => pavilionName;

        private static Dictionary<string, FirebaseAnalytics> instanceMap;
        private static Dictionary<string, FirebaseAnalytics> InstanceMap => instanceMap ?? (instanceMap = new Dictionary<string, FirebaseAnalytics>());
        public static FirebaseAnalytics GetInstance(string pavilionName)
        {
            // A null name makes Dictionary.ContainsKey throw ArgumentNullException; the presenter
            // checks for null or empty names before calling.
            if (!InstanceMap.ContainsKey(pavilionName))
            {
                // For example, two calls with the same name create one instance, and a call with a
                // second name adds a second entry.
                InstanceMap[pavilionName] = new FirebaseAnalytics(pavilionName);
            }
            return InstanceMap[pavilionName];
        }
    }
}
